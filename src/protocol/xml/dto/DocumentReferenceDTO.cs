namespace weldavik.format.external.bcf.protocol.xml.dto
{
    /// <summary>Additional / external references</summary>
    public class DocumentReferenceDTO
    {
        /// <summary>Unique Identifier of this reference</summary>
        public string Id { get; set; }
        /// <summary>10-30 chars: Description</summary>
        public string Description { get; set; }
        /// <summary>Reference is external</summary>
        public bool IsExternal { get; set; }
        /// <summary>Link to external document or Name of document part, reference is at project level</summary>
        public string Reference { get; set; }
    }
}
