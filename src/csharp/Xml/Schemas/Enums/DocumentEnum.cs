/*
 * Name of the folder that holds the project documents inside a BCF folder or archive.
 */
namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Enums
{
    public static class DocumentEnum
    {
        public const string DOC_REFERENCE_FOLDERNAME = "Documents";
    }
}
