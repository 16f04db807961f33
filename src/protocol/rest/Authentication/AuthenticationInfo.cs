/*
 * Exposes the authorization, token and dynamic client registration addresses and the HTTP Basic
 * flag of the shared web service's current authentication, read afresh on each access with nothing
 * cached.
 */
using ClrLib.Rest;
using weldavik.format.external.bcf.protocol.rest.interfaces;

namespace weldavik.format.external.bcf.protocol.rest.Authentication
{
    public class AuthenticationInfo
    {
        public string VersionId { get; set; }

        public string AuthUrl => WebServiceSingleton.WebServiceInstance.CurrentAuth.AuthUrl;

        public string TokenUrl => WebServiceSingleton.WebServiceInstance.CurrentAuth.TokenUrl;

        public string DynamicClientRegUrl => WebServiceSingleton.WebServiceInstance.CurrentAuth.DynamicClientRegUrl;

        public bool SupportsHttpBasic => WebServiceSingleton.WebServiceInstance.CurrentAuth.SupportsHttpBasic;
    }
}
