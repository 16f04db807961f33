/*
 * Acts as a thin facade over the shared web service singleton: Init creates it, the query methods
 * call its BcfProtocol2 client-services and authentication APIs, and Dispose disposes it. Every
 * method after Init works on that one shared instance, so Init must come first, and Dispose
 * affects every other user of the singleton as well.
 */
using System;
using ClrLib.Rest;
using ClrLib.Rest.V2;
using weldavik.format.external.bcf.protocol.rest.dto;
using weldavik.format.external.bcf.protocol.rest.interfaces;
using weldavik.format.bcf.v2;
using System.Collections.Generic;
using ClrLib.Rest.ClientServicesApi;
using ClrLib.Rest.V3;

namespace weldavik.format.external.bcf.protocol.rest.Authentication
{
    public sealed class WebServiceWrapper : IWebServiceWrapper, IDisposable
    {
        public void Init(string applicationVersion, string pemCertificate, string privateKey)
        {
            // The schema version is fixed to SchemaVersion.GetVersion(ParserVersion.BCF_X);
            // applicationVersion, certificate and key are passed on unchanged.
            WebServiceSingleton.CreateWebService(SchemaVersion.GetVersion(ParserVersion.BCF_X), applicationVersion,
                pemCertificate,
                privateKey);
        }

        public ResultDTO<IList<AvailableServerDTO>> GetAvailableServers()
        {
            var availableServers = WebServiceSingleton.WebServiceInstance.BcfProtocol2.ClientServicesApi
                .GetAvailableServers();
            // The raw server list is turned into a ResultDTO by ResultDTO.Parse before it is
            // returned.
            return ResultDTO<IList<AvailableServerDTO>>.Parse(availableServers);
        }

        public ServerSettingsDTO GetServerSettings(string serverId)
        {
            return new ServerSettingsDTO(
                WebServiceSingleton.WebServiceInstance.BcfProtocol2.ClientServicesApi.GetServerSettings(serverId));
        }

        public string GetAuthorizationCode(string sessionId)
        {
            return WebServiceSingleton.WebServiceInstance.BcfProtocol2.AuthenticationApi.GetAuthorizationCode(sessionId);
        }

        public void Dispose()
        {
            // This disposes the singleton itself, so AuthenticationHandler and AuthenticationInfo
            // lose the same instance.
            WebServiceSingleton.WebServiceInstance.Dispose();
        }
    }
}
