/*
 * Describes one topic by its title, description, type, status, stage, priority, labels, reference
 * links, assignee, authors and dates, linking up to its parent project and down to its viewpoints,
 * with a server-assigned identifier kept apart from Id.
 */
using System;
using System.Collections.Generic;

namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public class TopicDTO: AbstractBcfDTO
    {
        public TopicDTO(string bcfVersion): base(bcfVersion)
        {
        }

        public string Id { get; set; }
        public ProjectDTO ParentProject { get; set; }
        public IList<TopicActionDTO> Actions { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreationAuthor { get; set; }
        public string AssignedTo { get; set; }
        public string Stage { get; set; }
        public IList<string> Labels { get; set; }
        public IList<string> ReferenceLinks { get; set; }

        public string Priority { get; set; }
        /// <summary>
        /// Nullable, unlike CreationDate, so a topic can carry no modification date.
        /// </summary>
        public DateTime? ModifiedDate { get; set; }

        public string ModifiedAuthor { get; set; }

        /// <summary>
        /// Also nullable, so a topic may have no due date.
        /// </summary>
        public DateTime? DueDate { get; set; }

        public IList<ViewPointDTO> ViewPoints { get; set; }

        public string ServerAssignedId { get; set; }
    }
}
