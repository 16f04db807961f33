/*
 * Carries a value together with a list of errors. HasError turns true as soon as one error is
 * added, whether or not Result is set.
 */
using System;
using System.Collections.Generic;
using weldavik.format.external.bcf.protocol.xml.messaging;

namespace weldavik.format.external.bcf.protocol.xml.dto
{
    /// <summary>
    /// The results of requests to the BcfProtocol.
    /// </summary>
    public class ResultDTO<T>
    {
        #region public
        /// <summary>
        /// Leaves Result at its default, which is null for reference types.
        /// </summary>
        public ResultDTO()
        {
        }

        public ResultDTO(T result)
        {
            Result = result;
        }

        /// <summary>The result of the request.</summary>
        public T Result { get; set; }

        /// <summary>A possible error in case of a failed request.</summary>
        public IList<ErrorDTO> Error { get; } = new List<ErrorDTO>();

        /// <summary>Returns whether or not an error has occurred.</summary>
        public bool HasError { get { return Error.Count > 0; } }

        /// <summary>Adds an error of type <see cref="ErrorDTO"/> to the list of errors.</summary>
        public void AddError(ErrorDTO errorDTO)
        {
            // Errors are matched by message text alone. A second error with the same message but a
            // different type or exception is dropped and the first one stays, so two parse
            // failures sharing one message leave one entry.
            bool alreadyIn = false;
            foreach (ErrorDTO error in Error)
            {
                if (errorDTO.Message.Equals(error.Message))
                {
                    alreadyIn = true;
                    break;
                }
            }
            if (!alreadyIn)
                Error.Add(errorDTO);
        }

        /// <summary>Adds a list of errors of type <see cref="ErrorDTO"/> to the list of errors.</summary>
        public void AddErrors(IList<ErrorDTO> errorDTOs)
        {
            foreach (ErrorDTO errorDTO in errorDTOs)
                AddError(errorDTO);
        }
        #endregion public
    }
}
