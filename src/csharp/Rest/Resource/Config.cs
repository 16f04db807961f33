/*
 * Library-wide settings read by the version selection.
 */
namespace weldavik.format.external.bcf.csharp.Rest.Resource
{
    public static class Config
    {
        /// <summary>
        /// When true, VersionSpecificSelector falls back to the implementation marked IsDefault
        /// for a version that no implementation names.
        /// </summary>
        public static bool Defaultconstructor { get; } = true;
    }
}
