/*
 * Version-neutral Uri factory for sign-in requests that forwards each call to the implementation
 * GetBodyFor returns for a version string. It uses the explicit bcfVersion for the information
 * Uri, and AuthenticationInfo.VersionId for the token, refresh and client Uris.
 */
using System;
using System.Collections.Generic;
using weldavik.format.external.bcf.bcfVersionHandling;
using weldavik.format.external.bcf.csharp.Rest.Resource;
using weldavik.format.external.bcf.protocol.rest.Authentication;
using weldavik.format.external.bcf.protocol.rest.interfaces;

namespace weldavik.format.external.bcf.protocol.rest
{
    public class AuthenticationAdapterUriFactory : VersionSpecificSelector, IAuthenticationAdapterUriFactory
    {
        public AuthenticationAdapterUriFactory()
        {
            m_versionSpecific = new List<IVersionSpecific>
            {
                new AuthenticationAdapterUriFactoryVersionSpecific(BcfConstants.BCFVERSION21),
                new AuthenticationAdapterUriFactoryVersionSpecific(BcfConstants.BCFVERSION30)
            };
        }

        private IAuthenticationAdapterUriFactory GetBodyFor(string bcfVersion)
        {
            return (IAuthenticationAdapterUriFactory)GetVersionSpecific(bcfVersion);
        }

        #region IAuthenticationAdapterUriFactory implementation

        public Uri CreateAuthenticationInformationUri(string serverURL, string bcfVersion)
        {
            return GetBodyFor(bcfVersion).CreateAuthenticationInformationUri(serverURL, bcfVersion);
        }

        public Uri CreateTokenRequestUri(AuthenticationInfo authenticationInformation)
        {
            return GetBodyFor(authenticationInformation.VersionId).CreateTokenRequestUri(authenticationInformation);
        }

        public Uri CreateRefreshTokenRequestUri(AuthenticationInfo authenticationInformation)
        {
            return GetBodyFor(authenticationInformation.VersionId).CreateRefreshTokenRequestUri(authenticationInformation);
        }

        public Uri CreateClientRequestUri(AuthenticationInfo authenticationInformation, string clientId, string sessionId, string scope, string redirectUri)
        {
            // The client id, session id, scope and redirect Uri are forwarded unchanged to the
            // chosen implementation.
            return GetBodyFor(authenticationInformation.VersionId).CreateClientRequestUri(authenticationInformation, clientId, sessionId, scope, redirectUri);
        }

        #endregion IAuthenticationAdapterUriFactory
    }
}
