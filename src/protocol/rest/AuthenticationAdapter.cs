/*
 * Builds sign-in requests for a server. Each method asks the VersionSpecificProviderManager
 * singleton for an IAuthenticationAdapterUriFactory that matches a version, with
 * shouldReturnFirstFoundImplementation set to false in the property bag. It then calls GetAsString
 * or PostAsString on the created Uri and returns that string. The version comes from the
 * bcfVersion argument for the information request and from AuthenticationInfo.VersionId for token
 * and refresh requests.
 */
using weldavik.format.external.bcf.bcfVersionHandling;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Enums;
using weldavik.format.external.bcf.protocol.rest.Authentication;
using weldavik.format.external.bcf.protocol.rest.interfaces;

namespace weldavik.format.external.bcf.protocol.rest
{
    public class AuthenticationAdapter : IAuthenticationAdapter
    {
        #region IAuthenticationAdapter implementation

        public string GetAuthenticationInformation(string serverURL, string bcfVersion)
        {
            return VersionSpecificProviderManager.Singleton().Get<IAuthenticationAdapterUriFactory>
                                              (new VersionSpecificProviderPropertyBag(BCFNameSpaces.version, bcfVersion, 
                                                                                      BCFNameSpaces.shouldReturnFirstFoundImplementation, false))
                .CreateAuthenticationInformationUri(serverURL, bcfVersion)
                .GetAsString();
        }

        public string GetToken(AuthenticationInfo authenticationInformation, string authorization, string authorizationCode, string oAuth2RedirectUri)
        {
            // The authorization code and redirect Uri are passed only to PostAsString; the factory
            // sees only the authentication information.
            return VersionSpecificProviderManager.Singleton().Get<IAuthenticationAdapterUriFactory>
                                              (new VersionSpecificProviderPropertyBag(BCFNameSpaces.version, authenticationInformation.VersionId,
                                                                                      BCFNameSpaces.shouldReturnFirstFoundImplementation, false))
                .CreateTokenRequestUri(authenticationInformation)
                .PostAsString(authorization, authorizationCode, oAuth2RedirectUri);
        }

        public string RefreshToken(AuthenticationInfo authenticationInformation, string authorization, string refreshToken, string clientId, string clientSecret)
        {
            // The refresh token, client id and client secret are likewise passed only to
            // PostAsString.
            return VersionSpecificProviderManager.Singleton().Get<IAuthenticationAdapterUriFactory>
                                              (new VersionSpecificProviderPropertyBag(BCFNameSpaces.version, authenticationInformation.VersionId,
                                                                                      BCFNameSpaces.shouldReturnFirstFoundImplementation, false))
                .CreateRefreshTokenRequestUri(authenticationInformation)
                .PostAsString(authorization, refreshToken, clientId, clientSecret);
        }

        #endregion IAuthenticationAdapter
    }
}
