/*
 * Message texts of the XML side's errors.
 */
using System.IO;
using weldavik.format.external.bcf.protocol.xml.dto;

namespace weldavik.format.external.bcf.protocol.xml.messaging
{
    public static class DocumentHandlerMessages
    {
        public static class ExceptionMessages
        {
            public const string DOCUMENT_HANDLER_EXCEPTION_PARSE_SINGLE_DOCUMENT = "A document entry of the documents list could not be read.";
            public const string DOCUMENT_HANDLER_EXCEPTION_PARSE_DOCUMENT = "The documents list could not be read.";
        }
    }

    public static class XmlHandlerMessages
    {
        public static class ExceptionMessages
        {
            public const string XML_HANDLER_EXCEPTION_IS_READONLY = "The project is read-only and cannot be updated.";
            public const string XML_HANDLER_EXCEPTION_WRONG_PROJECT = "The project is not the one opened by this handler.";
            public const string XML_HANDLER_EXCEPTION_NOT_BCF = "No BCF project was found at the given path.";
            public const string XML_HANDLER_EXCEPTION_NOT_WRITTEN = "The project could not be written.";
        }
    }

    public static class TopicParserMessages
    {
        public static class ExceptionMessages
        {
            public const string TOPIC_PARSER_EXCEPTION_TOPICFILENAME_NULL = "The topic file name is null or empty.";
        }
    }

    public static class VersionParserMessages
    {
        public static class ExceptionMessages
        {
            /// <summary>
            /// Names 2.1 and 3.0 as the only supported versions, the two members of the Version
            /// enum.
            /// </summary>
            public const string VERSION_PARSER_EXCEPTION_VERSION_NULL_OR_EMPTY = "The BCF version is empty or not supported; only 2.1 and 3.0 are.";
        }
    }

    public static class LookupDirectoryMessages
    {
        public static class CONSTANTS
        {
            public const string BCFXML_EXTENSION = ".bcf";
            public const string EXTENSIONS_FILENAME = "extensions.xml";
        }

        public static class LookUpDirectoryUtils
        {
            /// <summary>
            /// The project folder, named after the project, in the lookup directory; a lookup
            /// directory that already is that folder is kept. The path ends with a separator and
            /// the folder is created.
            /// </summary>
            public static string CreatePath(ProjectDTO project, string initialLookupDirectory, string extensionSchema, bool mustBeNew)
            {
                // GetFullPath resolves a relative directory against the current directory. The
                // trailing separator is trimmed because Path.GetFileName of a path that ends in a
                // separator is empty, so "/data/Alpha/" would never match a project named Alpha.
                string lookup = Path.GetFullPath(initialLookupDirectory).TrimEnd(Path.DirectorySeparatorChar);
                // The name match is exact and case-sensitive. With project Alpha, "/data" gives
                // "/data/Alpha" and "/data/Alpha" stays as it is, but "/data/alpha" gives
                // "/data/alpha/Alpha".
                string folder = Path.GetFileName(lookup) == project.Name ? lookup : Path.Combine(lookup, project.Name);
                // CreateDirectory also creates missing parent folders and does nothing when the
                // folder already exists, so repeated calls for the same project are harmless.
                Directory.CreateDirectory(folder);
                // The trailing separator lets a file name be appended by plain concatenation.
                return folder + Path.DirectorySeparatorChar;
            }
        }
    }
}
