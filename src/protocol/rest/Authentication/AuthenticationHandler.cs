/*
 * Signs in to an issue server through the shared web service singleton and keeps the resulting
 * token in AuthenticationTokenSingleton. StartProcessToCallLogin has to run first, because it
 * creates that singleton through WebServiceWrapper.Init. GetTokenIfExist and RefreshToken then
 * work through its CurrentAuth, and each overwrites the stored token with the one it returns.
 */
using ClrLib.Rest;
using ClrLib.Rest.V2;
using weldavik.format.external.bcf.csharp.Rest.Resource;
using weldavik.format.external.bcf.protocol.rest.interfaces;
using weldavik.format.bcf.v2;

namespace weldavik.format.external.bcf.protocol.rest.Authentication
{
    public class AuthenticationHandler : IAuthenticationHandler
    {
        public void StartProcessToCallLogin(string serverAddress, string bcfVersion, string clientId,
            string clientSecret, string sessionId, string scope, string oauth2CodeUrl)
        {
            // The wrapper is left undisposed because its Dispose would dispose the shared instance
            // that the token methods below still read.
            var webServiceWrapper = new WebServiceWrapper();
            webServiceWrapper.Init(bcfVersion, "", "");
            WebServiceSingleton.WebServiceInstance.Login(serverAddress,
                bcfVersion == BcfConstants.BCFVERSION30 ? SchemaVersion.Version.version_30 : SchemaVersion.Version.version_21, clientId,
                clientSecret, scope, sessionId, ConnectionType.Http, oauth2CodeUrl);
        }

        public IAuthenticationToken GetTokenIfExist(string authorizationCode, string clientId, string clientSecret,
            string oauth2CodeUrl)
        {
            var authenticationToken =
                WebServiceSingleton.WebServiceInstance.CurrentAuth.GetTokenIfExist(authorizationCode, clientId,
                    clientSecret,
                    oauth2CodeUrl);
            // The new token replaces any earlier one in the process-wide holder, and the caller
            // gets that same stored object back.
            AuthenticationTokenSingleton.Instance.AuthenticationToken = new AuthenticationToken(authenticationToken);
            return AuthenticationTokenSingleton.Instance.AuthenticationToken;
        }

        public IAuthenticationToken RefreshToken(string serverAddress, string clientId, string clientSecret,
            IAuthenticationToken expiredToken)
        {
            // The cast needs the token to be an AuthenticationToken, such as these methods return;
            // any other IAuthenticationToken throws InvalidCastException.
            var refreshedToken =
                WebServiceSingleton.WebServiceInstance.CurrentAuth.RefreshToken(serverAddress, clientId, clientSecret,
                    ((AuthenticationToken)expiredToken).ClrLibAuthenticationToken);
            AuthenticationTokenSingleton.Instance.AuthenticationToken =
                new AuthenticationToken(refreshedToken);
            return AuthenticationTokenSingleton.Instance.AuthenticationToken;
        }
    }
}
