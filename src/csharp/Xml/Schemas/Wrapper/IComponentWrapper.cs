/*
 * Names one component by IFC Guid, authoring-tool Id and originating system.
 */
namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper
{
    public interface IComponentWrapper
    {
        string AuthoringToolId { get; set; }
        string IfcGuid { get; set; }
        string OriginatingSystem { get; set; }
    }
}
