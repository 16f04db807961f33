/*
 * Topic data for the Excel export. Title, author, creation date, status, description and assignee
 * each fill one cell of the topic's row, and the two lists supply comments, snapshots and camera
 * positions.
 */
namespace weldavik.format.external.bcf.csharp.export_.dto
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Data class used for Excel book export.
    /// </summary>
    public class TopicDTO
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreationAuthor { get; set; }
        public string AssignedTo { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public string ModifiedAuthor { get; set; }

        /// <summary>
        /// The exporter needs both lists to be non-null.
        /// </summary>
        public IList<CommentDTO> Comments { get; set; }
        public IList<ViewPointDTO> ViewPoints { get; set; }
    }
}
