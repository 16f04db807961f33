/*
 * Read-only token data: access and refresh strings, lifetime in seconds as a long, and a scheme.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    using ClrLib.Rest;
    #endregion USING
    public interface IAuthenticationToken
    {
        string AccessToken { get; }
        long ExpiresInSeconds { get; }
        string RefreshToken { get; }
        AuthenticationScheme Scheme { get; }
    }
}
