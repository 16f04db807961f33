/*
 * Holds the settings for talking to one server: server and BCF addresses, client identifier and
 * secret, session identifier, scope and OAuth2 code URL.
 */
using ClrLib.Rest.ClientServicesApi;

namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public class ServerSettingsDTO : AbstractBcfDTO
    {
        public ServerSettingsDTO(string bcfVersion) : base(bcfVersion)
        {
        }
        public ServerSettingsDTO(ServerSettings serverSettings) : base(serverSettings.BcfVersion)
        {
            ServerURL = serverSettings.ServerUrl;
            BcfURL = serverSettings.BcfUrl;
            ClientId = serverSettings.ClientId;
            ClientSecret = serverSettings.ClientSecret;
            SessionId = serverSettings.SessionId;
            Scope = serverSettings.Scope;
            OAuth2CodeUrl = serverSettings.OAuth2CodeUrl;
        }
        public string ServerURL { get; set; }
        public string BcfURL { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string SessionId { get; set; }
        public string Scope { get; set; }
        public string OAuth2CodeUrl { get; set; }
    }
}
