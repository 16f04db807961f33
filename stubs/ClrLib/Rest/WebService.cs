/*
 * Stand-in for the ClrLib.Rest client library: only the members that the BCF library calls, doing
 * the real HTTP exchange with a BCF API server and its client services. The client services
 * address is the setting BCF_CLIENT_SERVICES_URL (environment), e.g. http://127.0.0.1:5123/.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using weldavik.format.bcf.v2;

namespace ClrLib.Rest
{
    public enum AuthenticationScheme
    {
        Bearer,
        Basic
    }

    public enum ConnectionType
    {
        Http,
        Https
    }

    public class StreamResult
    {
    }

    public static class WebServiceSingleton
    {
        public static WebService WebServiceInstance { get; private set; }

        public static void CreateWebService(SchemaVersion.Version version, string applicationVersion, string pemCertificate, string privateKey)
        {
            WebServiceInstance = new WebService(version, applicationVersion);
        }
    }

    public class WebService : IDisposable
    {
        internal static readonly HttpClient Http = new HttpClient();

        public WebService(SchemaVersion.Version version, string applicationVersion)
        {
            Version = version;
            ApplicationVersion = applicationVersion;
            BcfProtocol2 = new V2.BcfProtocol2Api(Environment.GetEnvironmentVariable("BCF_CLIENT_SERVICES_URL"));
        }

        public SchemaVersion.Version Version { get; }

        public string ApplicationVersion { get; }

        public V2.BcfProtocol2Api BcfProtocol2 { get; }

        public CurrentAuthentication CurrentAuth { get; private set; } = new CurrentAuthentication();

        /// <summary>
        /// Reads the server's auth information, then asks its authorization address for a code
        /// for the session; the client services hand that code out afterwards.
        /// </summary>
        public void Login(string serverAddress, SchemaVersion.Version version, string clientId, string clientSecret, string scope,
            string sessionId, ConnectionType connectionType, string oauth2CodeUrl)
        {
            string authPath = version == SchemaVersion.Version.version_30 ? "foundation/1.0/auth" : "bcf/2.1/auth";
            JObject info = JObject.Parse(Get(new Uri(new Uri(serverAddress), authPath)));
            CurrentAuth = new CurrentAuthentication
            {
                AuthUrl = (string)info["oauth2_auth_url"],
                TokenUrl = (string)info["oauth2_token_url"],
                DynamicClientRegUrl = (string)info["oauth2_dynamic_client_reg_url"],
                SupportsHttpBasic = (bool?)info["http_basic_supported"] ?? false
            };
            Get(new Uri($"{oauth2CodeUrl ?? CurrentAuth.AuthUrl}?response_type=code&client_id={Uri.EscapeDataString(clientId)}&state={Uri.EscapeDataString(sessionId)}&scope={Uri.EscapeDataString(scope ?? "")}"));
        }

        internal static string Get(Uri uri)
        {
            HttpResponseMessage response = Http.GetAsync(uri).Result;
            response.EnsureSuccessStatusCode();
            return response.Content.ReadAsStringAsync().Result;
        }

        internal static string PostForm(string uri, IDictionary<string, string> form)
        {
            HttpResponseMessage response = Http.PostAsync(uri, new FormUrlEncodedContent(form)).Result;
            response.EnsureSuccessStatusCode();
            return response.Content.ReadAsStringAsync().Result;
        }

        public void Dispose()
        {
            CurrentAuth = new CurrentAuthentication();
        }
    }

    public class CurrentAuthentication
    {
        public string AuthUrl { get; internal set; }

        public string TokenUrl { get; internal set; }

        public string DynamicClientRegUrl { get; internal set; }

        public bool SupportsHttpBasic { get; internal set; }

        public AuthenticationToken GetTokenIfExist(string authorizationCode, string clientId, string clientSecret, string oauth2CodeUrl)
        {
            return AuthenticationToken.Parse(WebService.PostForm(TokenUrl, new Dictionary<string, string>
            {
                { "grant_type", "authorization_code" }, { "code", authorizationCode }, { "client_id", clientId }, { "client_secret", clientSecret }
            }));
        }

        public AuthenticationToken RefreshToken(string serverAddress, string clientId, string clientSecret, AuthenticationToken expiredToken)
        {
            return AuthenticationToken.Parse(WebService.PostForm(TokenUrl, new Dictionary<string, string>
            {
                { "grant_type", "refresh_token" }, { "refresh_token", expiredToken.RefreshToken }, { "client_id", clientId }, { "client_secret", clientSecret }
            }));
        }
    }

    public class AuthenticationToken
    {
        public string AccessToken { get; private set; }

        public string RefreshToken { get; private set; }

        public long ExpiresInSeconds { get; private set; }

        public AuthenticationScheme Scheme { get; private set; }

        internal static AuthenticationToken Parse(string json)
        {
            JObject token = JObject.Parse(json);
            return new AuthenticationToken
            {
                AccessToken = (string)token["access_token"],
                RefreshToken = (string)token["refresh_token"],
                ExpiresInSeconds = (long)token["expires_in"],
                Scheme = AuthenticationScheme.Bearer
            };
        }
    }
}
