/*
 * File names shared by the XML side.
 */
namespace weldavik.format.external.bcf.csharp
{
    public static class Constants
    {
        /// <summary>
        /// Lower-case name of the project documents list, compared against lower-cased paths.
        /// </summary>
        public const string DOCUMENTS_EXTENSION = "documents.xml";
    }
}
