/*
 * Immutable error record that pairs a type, Xml or General, with a message and an optional
 * exception, all set once in the constructor.
 */
using System;
using weldavik.format.external.bcf.protocol.xml.messaging;


namespace weldavik.format.external.bcf.protocol.xml.dto
{
    /// <summary>
    /// Represents errors of the xml protocol.
    /// </summary>
    public class ErrorDTO
    {
        #region public
        /// <summary>The different error types.</summary>
        public enum ErrorType
        {
            /// <summary>Xml Handling Error</summary>
            Xml = 0,

            /// <summary>General Error</summary>
            General = 1
        }

        /// <summary>
        /// The exception defaults to null when only a type and a message are given. ErrorTypeString
        /// returns the enum member name, such as Xml.
        /// </summary>
        public ErrorDTO(ErrorType type, string message, Exception exception = null)
        {
            Type = type;
            Message = message;
            Exception = exception;
        }

        /// <summary>The error message.</summary>
        public string Message { get; }

        /// <summary>The optional exception.</summary>
        public Exception Exception { get; }

        /// <summary>The type as string.</summary>
        public string ErrorTypeString { get { return Type.ToString(); } }

        /// <summary>The type.</summary>
        public ErrorType Type { get; }
        #endregion public
    }
}
