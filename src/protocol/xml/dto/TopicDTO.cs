using System;
using System.Collections.Generic;

namespace weldavik.format.external.bcf.protocol.xml.dto
{
    /// <summary>
    /// Represents the topic of the project. The properties <see cref="TopicDTO.Title"/>, <see cref="TopicDTO.Type"/>, <see cref="TopicDTO.Status"/>, <see cref="TopicDTO.CreationAuthor"/> and <see cref="TopicDTO.Id"/> are mandatory in the bcf-xml schema.
    /// </summary>
    public class TopicDTO
    {
        #region public
        /// <summary>GUID uniquely identifying the topic (mandatory)</summary>
        public string Id { get; set; }

        /// <summary>Project what contains the topic.</summary>
        public ProjectDTO ParentProject { get; set; }

        /// <summary>Free text short summary of the topic (10-100 chars resp. 13-128 for bcf3+)</summary>
        public string Title { get; set; }

        /// <summary>Free text giving more details (usually 30-150 chars)</summary>
        public string Description { get; set; }

        /// <summary>One of Error, Warning, Info or user specified in project extension</summary>
        public string Type { get; set; }

        /// <summary>Open, Active…, Closed or user specified in project extension</summary>
        public string Status { get; set; }

        /// <summary>Date of topic creation</summary>
        public DateTime CreationDate { get; set; }

        /// <summary>Author of the topic email</summary>
        public String CreationAuthor { get; set; }

        /// <summary>Email of the person the topic is assigned to</summary>
        public string AssignedTo { get; set; }

        /// <summary>Project phase topic applies to</summary>
        public string Stage { get; set; }

        /// <summary>Label1…LabelN or user specified in project extension</summary>
        public IList<string> Labels { get; set; }

        /// <summary>Reference to (HTML) file or external link</summary>
        public IList<string> ReferenceLinks { get; set; }

        /// <summary>Low, Normal, High, Critical or user specified in project extension</summary>
        public string Priority { get; set; }

        /// <summary>Date of last modification</summary>
        public DateTime? ModifiedDate { get; set; }

        /// <summary>Email of person who last modified the issue</summary>
        public string ModifiedAuthor { get; set; }

        /// <summary>Comments about this topic</summary>
        public IList<CommentDTO> Comments { get; set; }

        /// <summary>Date when the topic is planned to be finished in UTC (optional)</summary>
        public DateTime? DueDate { get; set; }

        /// <summary>At least one (math) viewpoint must exist per topic</summary>
        public IList<ViewPointDTO> ViewPoints { get; set; }

        /// <summary>Additional references</summary>
        public IList<DocumentReferenceDTO> DocumentReferences { get; set; }

        // This is the only non-standard, non-BIM Collaboration Format related property
        public bool IsDeleted { get; set; }
        #endregion public
    }
}
