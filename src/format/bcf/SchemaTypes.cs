/*
 * Base types of the BCF project and markup files. Load reads the file into the schema class of
 * its version, and Save writes the object as that schema class.
 */
using weldavik.format.external.bcf.protocol.xml.schema;

namespace weldavik.format.bcf.v21
{
    public class ProjectType
    {
        public static ProjectType Load(string path) => XmlSerializerHelper.Load<ProjectExtension>(path);

        public void Save(string path) => XmlSerializerHelper.Save(this, path);
    }

    public class MarkupType
    {
        public static MarkupType Load(string path) => XmlSerializerHelper.Load<Markup>(path);

        public void Save(string path) => XmlSerializerHelper.Save(this, path);
    }
}

namespace weldavik.format.bcf.v30
{
    public class ProjectType
    {
        public static ProjectType Load(string path) => XmlSerializerHelper.Load<weldavik.format.external.bcf.protocol.xml.schema.v30.ProjectInfo>(path);

        public void Save(string path) => XmlSerializerHelper.Save(this, path);
    }

    public class MarkupType
    {
        public static MarkupType Load(string path) => XmlSerializerHelper.Load<weldavik.format.external.bcf.protocol.xml.schema.v30.Markup>(path);

        public void Save(string path) => XmlSerializerHelper.Save(this, path);
    }
}
