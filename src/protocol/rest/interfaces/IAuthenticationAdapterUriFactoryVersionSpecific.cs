/*
 * Builds the authentication information URI from a server URL and a BCF version.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    using System;
    #endregion USING
    public interface IAuthenticationAdapterUriFactoryVersionSpecific
    {
        Uri CreateAuthenticationInformationUri(string serverURL, string bcfVersion);
    }
}
