/*
 * Creates the shared web service and reads the server list, a server's settings and the
 * authorization code of a sign-in session through it.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    using System.Collections.Generic;
    using weldavik.format.external.bcf.protocol.rest.dto;
    #endregion USING
    public interface IWebServiceWrapper
    {
        void Init(string applicationVersion, string pemCertificate, string privateKey);
        ResultDTO<IList<AvailableServerDTO>> GetAvailableServers();
        ServerSettingsDTO GetServerSettings(string serverId);
        string GetAuthorizationCode(string sessionId);
    }
}
