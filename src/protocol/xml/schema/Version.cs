/*
 * BCF versions that the XML side reads and writes.
 */
namespace weldavik.format.external.bcf.protocol.xml.schema
{
    public enum Version
    {
        V21,
        V30
    }
}
