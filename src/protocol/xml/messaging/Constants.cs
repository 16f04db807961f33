/*
 * Fixed values of the XML side: the archive path separator, the empty 2.1 documents list and the
 * text encoding of written files.
 */
using System.Text;

namespace weldavik.format.external.bcf.protocol.xml.messaging
{
    public static class Constants
    {
        public const char BCFZIP_PATH_SEPARATOR = '/';

        public const string DefaultDocumentsContent = "<DocumentInfo><Documents></Documents></DocumentInfo>";

        public static readonly Encoding Encoding = new UTF8Encoding(false);
    }
}
