/*
 * Gives a read-only view of a TopicDocumentReference for the v21 wrapper set, filled in through
 * the internal field by WrapperFactory21.CreateDocumentReference.
 */
using weldavik.format.external.bcf.protocol.xml.schema;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v21
{
    public class DocumentReferenceWrapper21 : IDocumentReferenceWrapper
    {
        internal TopicDocumentReference m_documentReference;

        public TopicDocumentReference SchemaDocumentReference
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
