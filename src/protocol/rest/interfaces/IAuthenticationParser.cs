/*
 * Turns authentication JSON strings into objects: a result holding the available servers, server
 * settings, an AuthenticationInfo, and a token.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    using weldavik.format.external.bcf.protocol.rest.Authentication;
    using weldavik.format.external.bcf.protocol.rest.dto;
    using System.Collections.Generic;
    #endregion USING
    public interface IAuthenticationParser
    {
        ResultDTO<IList<AvailableServerDTO>> ParseAvailabeServers(string availableServersAsJson);
        ServerSettingsDTO ParseClientData(string clientDataAsJson);
        AuthenticationInfo ParseAuthenticationInfo(string authInfoJson);
        IAuthenticationToken ParseToken(string tokenAsJson);
    }
}
