/*
 * Failure of a BCF protocol operation.
 */
using System;

namespace weldavik.format.external.bcf.protocol.exceptions
{
    public class BcfProtocolException : Exception
    {
        public BcfProtocolException(string message) : base(message)
        {
        }
    }
}
