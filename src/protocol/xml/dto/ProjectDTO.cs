using System.Collections.Generic;

namespace weldavik.format.external.bcf.protocol.xml.dto
{
    /// <summary>
    /// Represents the bcf project.
    /// </summary>
    public class ProjectDTO
    {
        /// <summary>The major bcf version</summary>
        public string BcfVersion { get { return "2.0"; } }

        /// <summary>The extensions</summary>
        public ProjectExtensionsDTO Extensions { get; set; }

        /// <summary>
        /// The unique project identifier is a textual form of GUID
        /// referencing a central BCF authoring tool-independent project management system.
        /// Having a nullable Id is necessary to setup already created bcf zips supported
        /// by some bim authoring tools.
        /// </summary>
        public string Id { get; set; }

        /// <summary>The project name that will be shown in the resulting ui</summary>
        public string Name { get; set; }

        /// <summary>The source, i.e directory or bcfzip path.</summary>
        public string Source { get; set; }

        /// <summary>The serialized bcf-xml extension schema</summary>
        public string ExtensionSchema { get; set; }

        /// <summary>Collection of all topics belonging to a project</summary>
        public IList<TopicDTO> Topics { get; set; }

        /// <summary>The document.</summary>
        public IList<DocumentDTO> Documents { get; set; }

        /// <summary>Determines if the project is read-only or not.</summary>
        public bool IsReadOnly { get; set; }
    }
}
