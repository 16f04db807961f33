/*
 * Reads a project's extensions from a BCF 2.1 extensions schema (the enumerations of its simple
 * types) or a BCF 3.0 extensions.xml (its lists), and writes a project's extensions as a 3.0
 * extensions.xml.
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
            new XDocument(new XElement("Extensions",
                List("TopicTypes", "TopicType", extensions.TopicTypes),
                List("TopicStatuses", "TopicStatus", extensions.TopicStatuses),
                List("Priorities", "Priority", extensions.Priorities),
                List("TopicLabels", "TopicLabel", extensions.TopicLabels),
                List("Users", "User", extensions.UserIdTypes),
                List("SnippetTypes", "SnippetType", extensions.SnippetTypes),
                List("Stages", "Stage", extensions.Stages))).Save(extensionsFile);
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

        private static XElement List(string name, string itemName, IList<string> values)
        {
            return new XElement(name, (values ?? new List<string>()).Select(v => new XElement(itemName, v)));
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
