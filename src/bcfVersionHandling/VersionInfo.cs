/*
 * The schema version that the library writes when a caller names none.
 */
namespace weldavik.format.external.bcf.bcfVersionHandling
{
    public static class VersionInfo
    {
        public const string __INTERNAL_DEFAULT_SCHEMA_VERSION = "2.1";
    }
}
