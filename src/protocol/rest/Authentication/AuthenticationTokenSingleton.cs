/*
 * Holds one process-wide token slot, which is null until something assigns it;
 * AuthenticationHandler replaces it on each sign-in and refresh.
 */
using weldavik.format.external.bcf.protocol.rest.interfaces;

namespace weldavik.format.external.bcf.protocol.rest.Authentication
{
    public class AuthenticationTokenSingleton : IAuthenticationTokenSingleton
    {
        public IAuthenticationToken AuthenticationToken { get; set; }
        public static IAuthenticationTokenSingleton Instance { get; } = new AuthenticationTokenSingleton();
    }
}
