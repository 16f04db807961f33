/*
 * Holds a document's identifier and file name together with the project object it belongs to.
 */
namespace weldavik.format.external.bcf.protocol.rest.dto
{
    /// <summary>
    /// Represents a Document that can be associated to one or more topics
    /// </summary>
    public class DocumentDTO: AbstractBcfDTO
    {
        public DocumentDTO(string bcfVersion): base(bcfVersion)
        {
        }
        public string Id { get; set; }
        public string FileName { get; set; }
        public ProjectDTO ParentProject { get; set; }
    }
}
