/*
 * Groups a project's settings into string lists for topic types, statuses, labels, snippet types,
 * priorities, users and stages, and into action lists for the project, topic and comment levels;
 * each list is settable and stays null until assigned.
 */
using System.Collections.Generic;

namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public class ProjectExtensionsDTO :AbstractBcfDTO
    {
        public ProjectExtensionsDTO(string bcfVersion) : base(bcfVersion)
        {}
        public IList<string> TopicTypes { get; set; }
        public IList<string> TopicStatuses { get; set; }
        public IList<string> TopicLabels { get; set; }
        public IList<string> SnippetTypes { get; set; }
        public IList<string> Priorities { get; set; }
        public IList<string> Users { get; set; }
        public IList<string> Stages { get; set; }
        public IList<ProjectActionDTO> ProjectActions { get; set; }
        public IList<TopicActionDTO> TopicActions { get; set; }
        public IList<CommentActionDTO> CommentActions { get; set; }
    }
}
