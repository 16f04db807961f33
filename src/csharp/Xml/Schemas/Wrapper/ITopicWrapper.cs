/*
 * Topic data across schema versions: identity, text, type, status, stage, priority, dates,
 * authors, assignee, labels, reference links and document references.
 */
namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper
{
    #region USING
    using System;
    #endregion  USING

    public interface ITopicWrapper
    {
        #region THEPROPERTIES
        string Guid { get; set; }
        string Title { get; set; }
        string Description { get; set; }
        string TopicType { get; set; }
        string TopicStatus { get; set; }
        DateTime CreationDate { get; set; }
        string CreationAuthor { get; set; }
        string AssignedTo { get; set; }
        string Stage { get; set; }
        string Priority { get; set; }
        DateTime DueDate { get; set; }
        /// <summary>
        /// DueDate and ModifiedDate cannot be null, so each one comes with a Specified flag.
        /// </summary>
        bool DueDateSpecified { get; set; }
        string[] ReferenceLink { get; set; }
        string[] Labels { get; set; }
        DateTime ModifiedDate { get; set; }
        string ModifiedAuthor { get; set; }
        bool ModifiedDateSpecified { get; set; }
        IDocumentReferenceWrapper[] DocumentReference { get; set; }
        /// <summary>
        /// IsDeleted and Index have no setters here, so only the implementation supplies their
        /// values.
        /// </summary>
        bool IsDeleted { get; }

        int Index { get; }

        /// <summary>
        /// The version's schema topic that the wrapper reads and writes.
        /// </summary>
        object SchemaTopic { get; }

        #endregion THEPROPERTIES
    }
}
