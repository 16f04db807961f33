/*
 * Identifies one model component by IFC GUID, originating system and authoring tool identifier,
 * always tagged with BCF version 2.1.
 */
using weldavik.format.external.bcf.csharp.Rest.Resource;

namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public class ComponentDTO: AbstractBcfDTO
    {
        public ComponentDTO() : base(BcfConstants.BCFVERSION21)
        {
        }

        public string OriginatingSystem { get; set; }
        public string AuthoringToolId { get; set; }
        public string IfcGuid { get; set; }
    }
}
