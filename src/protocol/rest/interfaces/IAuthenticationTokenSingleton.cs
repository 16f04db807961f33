/*
 * Holds one authentication token that can be read and replaced.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    #endregion USING
    public interface IAuthenticationTokenSingleton
    {
        IAuthenticationToken AuthenticationToken { get; set; }
    }
}
