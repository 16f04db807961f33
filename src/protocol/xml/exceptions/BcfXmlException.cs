/*
 * A file or folder that is not a readable BCF project.
 */
using weldavik.format.external.bcf.protocol.exceptions;

namespace weldavik.format.external.bcf.protocol.xml.exceptions
{
    public class BcfXmlException : BcfProtocolException
    {
        public BcfXmlException(string message) : base(message)
        {
        }
    }
}
