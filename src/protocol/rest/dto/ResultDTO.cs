/*
 * Pairs a result of type T with an error; HasError is true exactly when Error is not null.
 */
using System.Collections.Generic;
using System.Linq;
using ClrLib.Rest.ClientServicesApi;

namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public class ResultDTO<T>
    {
        public T Result { get; set; }
        public ErrorDTO Error { get; set; }

        public static ResultDTO<IList<AvailableServerDTO>> Parse(IList<AvailableServer> availableServers)
        {
            return new ResultDTO<IList<AvailableServerDTO>>
            {
                Result = availableServers.Select(server => new AvailableServerDTO(server.Id, server.ServerUrl, server.BcfVersion)).ToList()
            };
        }

        public bool HasError 
        {
            get 
            {
                return Error != null;
            }
        }
    }
}
