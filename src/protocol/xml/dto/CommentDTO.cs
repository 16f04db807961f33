using System;

namespace weldavik.format.external.bcf.protocol.xml.dto
{
    /// <summary>
    /// Represents the comment. The property CreationDate is mandatory in the bcf-xml schema.
    /// </summary>
    public class CommentDTO
    {

        /// <summary>Unique identification for each comment to allow editing and deleting comments</summary>
        public string Id { get; set; }

        /// <summary>Utc date and time of comment creation
        /// UTC Date and Time when the comment was created.
        /// </summary>
        public DateTime CreationDate { get; set; }

        /// <summary>Author of the comment email
        /// Email address of the author of this comment.
        /// </summary>
        public string CreationAuthor { get; set; }

        /// <summary>Utc date and time of last modification</summary>
        public DateTime? ModificationDate { get; set; }

        /// <summary>Email of person who last modified the comment</summary>
        public string ModificationAuthor { get; set; }

        /// <summary>Content of the comment</summary>
        public string Comment { get; set; }

        /// <summary>If set to empty string then this comment is about the topic and not about a viewpoint. A viewpoint id string refers to a viewpoint about which this comment has been written.</summary>
        public string ViewPointId { get; set; }
    }
}
