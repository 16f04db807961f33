/*
 * Maps the neutral project interface onto a ProjectExtension for the v21 wrapper set, with Guid
 * stored in its ProjectId; WrapperFactory21 sets m_project, and each property reads or writes it
 * directly.
 */
using weldavik.format.external.bcf.protocol.xml.schema;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v21
{
    public class ProjectWrapper21 : IProjectWrapper
    {
        internal ProjectExtension m_project;

        public ProjectExtension SchemaProject
        {
            get { return m_project; }
        }

        public string Guid
        {
            get { return m_project.ProjectId; }
            set { m_project.ProjectId = value; }
        }

        public string Name
        {
            get { return m_project.Name; }
            set { m_project.Name = value; }
        }

        public string ExtensionSchema
        {
            get { return m_project.ExtensionSchema; }
            set { m_project.ExtensionSchema = value; }
        }
    }
}
