/*
 * Contract for the authentication requests, each returning a string: a server's authentication
 * information for a BCF version, a token for an authorization code, and a refreshed token from
 * client credentials.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    using weldavik.format.external.bcf.protocol.rest.Authentication;
    #endregion USING
    public interface IAuthenticationAdapter
    {
        string GetAuthenticationInformation(string serverURL, string bcfVersion);
        string GetToken(AuthenticationInfo authenticationInformation, string authorization, string authorizationCode, string oAuth2RedirectUri);
        string RefreshToken(AuthenticationInfo authenticationInformation, string authorization, string refreshToken, string clientId, string clientSecret);
    }
}
