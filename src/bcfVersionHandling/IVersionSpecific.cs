/*
 * Version string and default flag, by which VersionSpecificSelector picks an implementation.
 */
namespace weldavik.format.external.bcf.bcfVersionHandling
{
    public interface IVersionSpecific
    {
        string Version { get; }

        bool IsDefault { get; }
    }
}
