/*
 * Stand-in for the outside BCF schema assembly's base types (weldavik.format.bcf.v21 and v30
 * ProjectType and MarkupType) that the library's schema classes derive from. Compiled into the
 * library, since Load reads the file into the library's schema class of its version; Save writes
 * the object as that schema class.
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
