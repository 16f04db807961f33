/*
 * Maps the neutral project interface onto a v30 ProjectInfo, with Guid stored in its ProjectId;
 * WrapperFactory30 sets m_project, and each property reads or writes it directly.
 */
using weldavik.format.external.bcf.protocol.xml.schema.v30;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v30
{
    public class ProjectWrapper30 : IProjectWrapper
    {
        internal ProjectInfo m_project;

        public ProjectInfo SchemaProject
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
