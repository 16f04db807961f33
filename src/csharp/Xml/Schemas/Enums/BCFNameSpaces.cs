/*
 * Keys of a VersionSpecificProviderPropertyBag.
 */
namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Enums
{
    public enum BCFNameSpaces
    {
        version,
        /// <summary>
        /// When true in the bag, the manager skips version matching.
        /// </summary>
        shouldReturnFirstFoundImplementation
    }
}
