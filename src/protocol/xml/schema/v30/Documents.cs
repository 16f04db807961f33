/*
 * BCF 3.0 documents.xml: DocumentInfo with a list of documents, each a Guid and a file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace weldavik.format.external.bcf.protocol.xml.schema.v30
{
    public class Document
    {
        [XmlAttribute]
        public Guid Guid { get; set; }

        [XmlIgnore]
        public FileSystemString Folder { get; set; }

        /// <summary>
        /// This is the serialized path. The setter wraps every value read, null included, and the
        /// getter returns it unchanged; with no Filename element, Folder stays null and so does
        /// Filename.
        /// </summary>
        public string Filename
        {
            get { return Folder?.ToString(); }
            set { Folder = FileSystemString.CreateFileSystemString(value); }
        }
    }

    [XmlRoot("DocumentInfo")]
    public class DocumentList : List<Document>, IXmlSerializable
    {
        private static readonly XmlSerializer DocumentSerializer = new XmlSerializer(typeof(Document));

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // ReadFrom consumes the whole DocumentInfo element and moves the reader past it.
            // Descendants matches Document elements with no namespace at any depth, and each is
            // deserialized on its own and added in document order.
            foreach (XElement element in ((XElement)XNode.ReadFrom(reader)).Descendants("Document"))
                Add((Document)DocumentSerializer.Deserialize(element.CreateReader()));
        }

        public void WriteXml(XmlWriter writer)
        {
            // The serializer has already written the DocumentInfo root, so only the Documents
            // wrapper and the entries are written here; an empty list yields an empty Documents
            // element.
            writer.WriteStartElement("Documents");
            var noNamespaces = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });
            foreach (Document document in this)
                DocumentSerializer.Serialize(writer, document, noNamespaces);
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// A path as stored in the documents list, split into folder and file name on demand.
    /// </summary>
    public class FileSystemString
    {
        private readonly string m_path;

        private FileSystemString(string path)
        {
            m_path = path;
        }

        public static FileSystemString CreateFileSystemString(string path)
        {
            return new FileSystemString(path);
        }

        public string ToDirNameString()
        {
            // GetDirectoryName gives "" for a bare name such as "plan.pdf" and null for a root or
            // a null path; null is turned into "".
            return Path.GetDirectoryName(m_path) ?? "";
        }

        public string ToFileNameString()
        {
            return Path.GetFileName(m_path);
        }

        public override string ToString()
        {
            return m_path;
        }
    }
}
