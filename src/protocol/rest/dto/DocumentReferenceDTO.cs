/*
 * Attaches a reference string with its identifier and description to a parent topic object, and
 * uses IsExternal to mark the reference as external.
 */
namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public class DocumentReferenceDTO: AbstractBcfDTO
    {
        public DocumentReferenceDTO(string bcfVersion) : base(bcfVersion)
        {
        }

        public string Id { get; set; }
        public string Description { get; set; }
        public bool IsExternal { get; set; }
        public string Reference { get; set; }
        public TopicDTO ParentTopic { get; set; }
    }
}
