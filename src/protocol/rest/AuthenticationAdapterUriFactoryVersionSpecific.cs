/*
 * Sign-in request Uris of one BCF API version: the auth information under bcf/2.1/auth for 2.1 and
 * under the Foundation API's foundation/1.0/auth for 3.0, the token and refresh requests at the
 * server's token address, and the client request at its authorization address.
 */
using System;
using weldavik.format.external.bcf.bcfVersionHandling;
using weldavik.format.external.bcf.csharp.Rest.Resource;
using weldavik.format.external.bcf.protocol.rest.Authentication;
using weldavik.format.external.bcf.protocol.rest.interfaces;

namespace weldavik.format.external.bcf.protocol.rest
{
    public class AuthenticationAdapterUriFactoryVersionSpecific : IAuthenticationAdapterUriFactory, IAuthenticationAdapterUriFactoryVersionSpecific, IVersionSpecific
    {
        public AuthenticationAdapterUriFactoryVersionSpecific(string version)
        {
            Version = version;
        }

        public string Version { get; }

        public bool IsDefault => false;

        public Uri CreateAuthenticationInformationUri(string serverURL, string bcfVersion)
        {
            return new Uri(new Uri(serverURL), Version == BcfConstants.BCFVERSION30 ? "foundation/1.0/auth" : $"bcf/{Version}/auth");
        }

        public Uri CreateTokenRequestUri(AuthenticationInfo authenticationInformation)
        {
            return new Uri(authenticationInformation.TokenUrl);
        }

        public Uri CreateRefreshTokenRequestUri(AuthenticationInfo authenticationInformation)
        {
            return new Uri(authenticationInformation.TokenUrl);
        }

        public Uri CreateClientRequestUri(AuthenticationInfo authenticationInformation, string clientId, string sessionId, string scope, string redirectUri)
        {
            return new Uri($"{authenticationInformation.AuthUrl}?response_type=code&client_id={Uri.EscapeDataString(clientId)}" +
                           $"&state={Uri.EscapeDataString(sessionId)}&scope={Uri.EscapeDataString(scope)}&redirect_uri={Uri.EscapeDataString(redirectUri)}");
        }
    }
}
