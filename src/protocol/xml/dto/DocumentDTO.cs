/*
 * Read-only pair of a document id and a full file name, fixed at construction, with a settable
 * link to the owning project.
 */
namespace weldavik.format.external.bcf.protocol.xml.dto
{
    /// <summary>
    /// Represents the document of the project.
    /// </summary>
    public class DocumentDTO
    {
        #region public
        /// <summary>
        /// Both values are stored as given, without checks.
        /// </summary>
        public DocumentDTO(string id, string fqFileName)
        {
            Id = id;
            FQFileName = fqFileName;
        }

        /// <summary>The id of the document.</summary>
        public string Id { get; }

        /// <summary>The fully qualified file name.</summary>
        public string FQFileName { get; }

        /// <summary>The project what contains the document.</summary>
        public ProjectDTO ParentProject { get; set; }
        #endregion public
    }
}
