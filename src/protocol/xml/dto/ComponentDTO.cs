namespace weldavik.format.external.bcf.protocol.xml.dto
{
    /// <summary>
    /// Represents the selected component in a viewpoint. 
    /// It is possible to define components from external sources by
    /// using the <see cref="ComponentDTO.AuthoringToolId"/> and/or
    /// <see cref="ComponentDTO.OriginatingSystem"/>. Having at least one of these values is mandatory
    /// for these components.
    /// </summary>
    public class ComponentDTO
    {
        /// <summary>The system what created the BIM viewpoint/coordination model</summary>
        public string OriginatingSystem { get; set; }

        /// <summary>An id which is generated or used by the authoring tool that created the BIM viewpoint/coordination model</summary>
        public string AuthoringToolId { get; set; }

        /// <summary>An XML IFC Globally Unique Identifier which uniquely identifies the component (Mandatory for BCF 3.0)</summary>
        public string IfcGuid { get; set; }
    }
}
