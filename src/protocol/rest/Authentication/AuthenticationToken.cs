/*
 * Presents the library's token through IAuthenticationToken by forwarding each property to
 * ClrLibAuthenticationToken at every read, so this part of the class keeps no copies of its own.
 */
using ClrLib.Rest;
using weldavik.format.external.bcf.protocol.rest.interfaces;

namespace weldavik.format.external.bcf.protocol.rest.Authentication
{
    public partial class AuthenticationToken : IAuthenticationToken
    {
        public string AccessToken => ClrLibAuthenticationToken.AccessToken;
        public string RefreshToken => ClrLibAuthenticationToken.RefreshToken;
        public long ExpiresInSeconds => ClrLibAuthenticationToken.ExpiresInSeconds;
        public AuthenticationScheme Scheme => ClrLibAuthenticationToken.Scheme;
    }
}
