/*
 * Reads a project's extensions from a BCF 2.1 extensions schema (the enumerations of its simple
 * types) or a BCF 3.0 extensions.xml (its lists), and writes a project's extensions as the 2.1
 * extension schema of the folders that XmlHandler writes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using weldavik.format.external.bcf.protocol.xml.dto;
using weldavik.format.external.bcf.protocol.xml.interfaces;

namespace weldavik.format.external.bcf.protocol.xml.Parser
{
    public class ProjectParser : IProjectParser
    {
        public bool ParseExtensionsDTOToWrapper(ProjectDTO projectDTO, string extensionsFile)
        {
            ProjectExtensionsDTO extensions = projectDTO.Extensions;
            if (extensions == null)
                return true;
            new XDocument(new XElement(Xs + "schema", new XAttribute(XNamespace.Xmlns + "xs", Xs.NamespaceName),
                new XElement(Xs + "redefine", new XAttribute("schemaLocation", "markup.xsd"),
                    SimpleType("TopicType", extensions.TopicTypes),
                    SimpleType("TopicStatus", extensions.TopicStatuses),
                    SimpleType("Priority", extensions.Priorities),
                    SimpleType("TopicLabel", extensions.TopicLabels),
                    SimpleType("UserIdType", extensions.UserIdTypes),
                    SimpleType("SnippetType", extensions.SnippetTypes),
                    SimpleType("Stage", extensions.Stages)))).Save(extensionsFile);
            return true;
        }

        public ProjectExtensionsDTO ParseExtensions(string extensionsFile)
        {
            XDocument document = XDocument.Load(extensionsFile);
            return new ProjectExtensionsDTO
            {
                TopicTypes = Values(document, "TopicType", "TopicType"),
                TopicStatuses = Values(document, "TopicStatus", "TopicStatus"),
                TopicLabels = Values(document, "TopicLabel", "TopicLabel"),
                SnippetTypes = Values(document, "SnippetType", "SnippetType"),
                Priorities = Values(document, "Priority", "Priority"),
                UserIdTypes = Values(document, "UserIdType", "User"),
                Stages = Values(document, "Stage", "Stage")
            };
        }

        private static readonly XNamespace Xs = "http://www.w3.org/2001/XMLSchema";

        /// <summary>
        /// A simple type of markup.xsd restricted to the given values.
        /// </summary>
        private static XElement SimpleType(string name, IList<string> values)
        {
            return new XElement(Xs + "simpleType", new XAttribute("name", name), new XElement(Xs + "restriction", new XAttribute("base", name),
                (values ?? new List<string>()).Select(v => new XElement(Xs + "enumeration", new XAttribute("value", v)))));
        }

        /// <summary>
        /// The values of a 2.1 simple type named typeName21, or the texts of the 3.0 elements
        /// named item30.
        /// </summary>
        private static IList<string> Values(XDocument document, string typeName21, string item30)
        {
            if (document.Root.Name.LocalName == "Extensions")
                return document.Root.Elements().Elements(item30).Select(e => e.Value).ToList();
            return document.Descendants().Where(e => e.Name.LocalName == "simpleType" && (string)e.Attribute("name") == typeName21)
                .Descendants().Where(e => e.Name.LocalName == "enumeration").Select(e => (string)e.Attribute("value")).ToList();
        }
    }
}
