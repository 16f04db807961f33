/*
 * Builds the request URIs for authentication: the information URI from a server URL and version,
 * the token and refresh URIs from an AuthenticationInfo, and the client request URI from client,
 * session, scope and redirect values.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    using weldavik.format.external.bcf.protocol.rest.Authentication;
    using System;
    #endregion USING
    public interface IAuthenticationAdapterUriFactory
    {
        Uri CreateAuthenticationInformationUri(string serverURL, string bcfVersion);
        Uri CreateTokenRequestUri(AuthenticationInfo authenticationInformation);
        Uri CreateRefreshTokenRequestUri(AuthenticationInfo authenticationInformation);
        Uri CreateClientRequestUri(AuthenticationInfo authenticationInformation, string clientId, string sessionId, string scope, string redirectUri);
    }
}
