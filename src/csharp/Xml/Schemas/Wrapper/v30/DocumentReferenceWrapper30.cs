/*
 * Gives a read-only view of a v30 DocumentReference that WrapperFactory30.CreateDocumentReference
 * fills in through the internal field.
 */
using weldavik.format.external.bcf.protocol.xml.schema.v30;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v30
{
    public class DocumentReferenceWrapper30 : IDocumentReferenceWrapper
    {
        internal DocumentReference m_documentReference;

        public DocumentReference SchemaDocumentReference
        {
            get
            {
                return m_documentReference;
            }
        }

        public string Guid => m_documentReference.Guid;

        public string Description => m_documentReference.Description;

        /// <summary>
        /// True only when isExternalSpecified and isExternal are both set; for example, isExternal
        /// true with isExternalSpecified false reads as false.
        /// </summary>
        public bool IsExternal => m_documentReference.isExternalSpecified && m_documentReference.isExternal;

        public string Reference => m_documentReference.Item;
    }
}
