/*
 * Reads and writes the schema classes as XML with System.Xml.Serialization.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace weldavik.format.external.bcf.protocol.xml.schema
{
    public static class XmlSerializerHelper
    {
        private static readonly XmlSerializerNamespaces NoNamespaces = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });

        public static void CreateXmlFromIXmlSerializeable<T>(T obj, out string xml) where T : IXmlSerializable
        {
            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true }))
                new XmlSerializer(typeof(T)).Serialize(writer, obj, NoNamespaces);
            xml = text.ToString();
        }

        public static object CreateObjectFromXmlString(Type type, string xml)
        {
            return new XmlSerializer(type).Deserialize(new StringReader(xml));
        }

        public static object DeserializeXml(byte[] xml, Type type)
        {
            return new XmlSerializer(type).Deserialize(new MemoryStream(xml));
        }

        public static T Load<T>(string path)
        {
            return (T)DeserializeXml(File.ReadAllBytes(path), typeof(T));
        }

        /// <summary>
        /// Writes the object as UTF-8 XML under its runtime type's root element, through the given
        /// serializer or else one for that type.
        /// </summary>
        public static void Save(object obj, string path, XmlSerializer serializer = null)
        {
            using (var writer = XmlWriter.Create(path, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
                (serializer ?? new XmlSerializer(obj.GetType())).Serialize(writer, obj, NoNamespaces);
        }
    }
}
