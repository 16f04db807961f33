/*
 * Contract for the login flow: starting a login for a server, version and client, getting a token
 * for an authorization code if one exists, and refreshing an expired token.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    #endregion USING
    public interface IAuthenticationHandler
    {
        void StartProcessToCallLogin(string serverAddress, string bcfVersion, string clientId, string clientSecret, string sessionId, string scope, string oauth2CodeUrl);
        IAuthenticationToken GetTokenIfExist(string authorizationCode, string clientId, string clientSecret, string oauth2CodeUrl);
        IAuthenticationToken RefreshToken(string serverAddress, string clientId, string clientSecret, IAuthenticationToken expiredToken);
    }
}
