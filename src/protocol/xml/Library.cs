/*
 * Lock shared by the XML side's file reads.
 */
namespace weldavik.format.external.bcf.protocol.xml
{
    public static class Library
    {
        public static readonly object LockObject = new object();
    }
}
