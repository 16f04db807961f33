/*
 * Describes a failure by message, exception, type string and a category from General, Network or
 * Json, all set once in the constructor.
 */
using System;

namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public class ErrorDTO
    {
        public ErrorDTO(ErrorType type, string message, Exception exception = null)
        {
            Type = type;
            Message = message;
            Exception = exception;
            ErrorTypeString = type.ToString();
        }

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
