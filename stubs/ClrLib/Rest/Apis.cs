/*
 * Stand-in for the ClrLib.Rest client library's BCF protocol 2 and client services APIs: server
 * list, server settings and the authorization code of a sign-in session, read over HTTP from the
 * client services address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ClrLib.Rest.V2
{
    public class BcfProtocol2Api
    {
        public BcfProtocol2Api(string clientServicesUrl)
        {
            ClientServicesApi = new ClientServicesApi.ClientServicesApiClient(clientServicesUrl);
            AuthenticationApi = new AuthenticationApiClient(clientServicesUrl);
        }

        public ClientServicesApi.ClientServicesApiClient ClientServicesApi { get; }

        public AuthenticationApiClient AuthenticationApi { get; }
    }

    public class AuthenticationApiClient
    {
        private readonly string m_baseUrl;

        public AuthenticationApiClient(string baseUrl)
        {
            m_baseUrl = baseUrl;
        }

        public string GetAuthorizationCode(string sessionId)
        {
            return WebService.Get(new Uri(new Uri(m_baseUrl), "clientservices/sessions/" + Uri.EscapeDataString(sessionId) + "/code"));
        }
    }
}

namespace ClrLib.Rest.ClientServicesApi
{
    public class AvailableServer
    {
        public string Id { get; set; }
        public string ServerUrl { get; set; }
        public string BcfVersion { get; set; }
    }

    public class ServerSettings
    {
        public string BcfVersion { get; set; }
        public string ServerUrl { get; set; }
        public string BcfUrl { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string SessionId { get; set; }
        public string Scope { get; set; }
        public string OAuth2CodeUrl { get; set; }
    }

    public class ClientServicesApiClient
    {
        private readonly string m_baseUrl;

        public ClientServicesApiClient(string baseUrl)
        {
            m_baseUrl = baseUrl;
        }

        public IList<AvailableServer> GetAvailableServers()
        {
            return JArray.Parse(WebService.Get(new Uri(new Uri(m_baseUrl), "clientservices/servers"))).ToObject<List<AvailableServer>>();
        }

        public ServerSettings GetServerSettings(string serverId)
        {
            return JObject.Parse(WebService.Get(new Uri(new Uri(m_baseUrl), "clientservices/servers/" + Uri.EscapeDataString(serverId)))).ToObject<ServerSettings>();
        }
    }
}

namespace ClrLib.Rest.V3
{
    /// <summary>
    /// The library imports this namespace and calls nothing in it.
    /// </summary>
    internal static class V3Namespace
    {
    }
}
