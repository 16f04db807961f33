/*
 * Element and attribute names of the BCF 2.1 project documents list.
 */
namespace weldavik.format.external.bcf.csharp.Xml.Handler
{
    public static class Elements
    {
        public const string _documents = "Documents";
        public const string _document = "Document";
    }

    public static class Attributes
    {
        public const string _filename = "Filename";
        public const string _guid = "Guid";
    }
}
