/*
 * Describes a failure by message, exception, type string and a category from General, Network or
 * Json.
 */
using System;

namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public class ErrorDTO
    {
        public string Message { get; }
        public Exception Exception { get; }
        public string ErrorTypeString { get; }

        public enum ErrorType
        {
            General,
            Network,
            Json

        }
        public ErrorType Type { get; }
}
}
