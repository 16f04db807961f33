/*
 * Maps a BCF version text to the schema Version.
 */
namespace weldavik.format.external.bcf.protocol.xml.interfaces
{
    public interface IVersionParser
    {
        schema.Version Parse(string bcfVersion);
    }
}
