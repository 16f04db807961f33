/*
 * Stand-in for the outside BCF schema assembly's version types that the REST side names.
 */
namespace weldavik.format.bcf.v2
{
    public enum ParserVersion
    {
        BCF_X,
        BCF_21,
        BCF_30
    }

    public static class SchemaVersion
    {
        public enum Version
        {
            version_21,
            version_30
        }

        /// <summary>
        /// BCF_30 gives version_30; BCF_21 and the version-neutral BCF_X give version_21.
        /// </summary>
        public static Version GetVersion(ParserVersion parserVersion)
        {
            return parserVersion == ParserVersion.BCF_30 ? Version.version_30 : Version.version_21;
        }
    }
}
