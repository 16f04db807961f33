/*
 * Describes a project by identifier, name, action list and source, all supplied to the
 * constructor, with a list of its topics that is assigned separately.
 */
using System.Collections.Generic;

namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public class ProjectDTO : AbstractBcfDTO
    {
        public ProjectDTO(string bcfVersion,
            string id,
            string name,
            IList<ProjectActionDTO> actions,
            string source):base(bcfVersion)
        {
            Id = id;
            Name = name;
            Actions = actions;
            Source = source;
        }
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Getter-only, so the list reference is fixed at construction, though the list's contents
        /// can still change.
        /// </summary>
        public IList<ProjectActionDTO> Actions { get; }
        public string Source { get; set; }

        public IList<TopicDTO> Topics { get; set; }
    }
}
