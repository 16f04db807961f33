/*
 * The other part of AuthenticationToken: holds the ClrLib.Rest token that the properties forward to.
 */
namespace weldavik.format.external.bcf.protocol.rest.Authentication
{
    public partial class AuthenticationToken
    {
        public AuthenticationToken(ClrLib.Rest.AuthenticationToken clrLibAuthenticationToken)
        {
            ClrLibAuthenticationToken = clrLibAuthenticationToken;
        }

        public ClrLib.Rest.AuthenticationToken ClrLibAuthenticationToken { get; }
    }
}
