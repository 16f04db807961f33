/*
 * Runs the BCF REST client classes against a local HTTP server that is started once and shared by
 * every test in the "server" collection. ServerFixture starts the server on a free loopback port
 * and publishes its base URL through the BCF_CLIENT_SERVICES_URL environment variable. Each
 * RestTests instance takes that URL from the fixture. SignIn initialises the protocol module, runs
 * the login and then reads the authorization code, in that order, and the token tests start from
 * that code. The tests also cover the server list and its settings, refusal of an unknown API
 * version, and the post, list, change and delete cycle of comments.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using weldavik.format.external.bcf.protocol.rest;
using weldavik.format.external.bcf.protocol.rest.Authentication;
using weldavik.format.external.bcf.protocol.rest.module;
using Xunit;

namespace BcfLibrary.Tests
{
    /// <summary>
    /// Starts the stand-in BCF API server on a free local port and points the client services
    /// setting at it.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public ServerFixture()
        {
            // Binding to port 0 lets the operating system pick a free port, and the listener is
            // stopped at once so the server can bind that port itself.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new BcfApiServer.BcfApiServer(port);
            Server.Start();
            // Set after Start so it holds the running server's base URL; WebServiceWrapper calls
            // in the tests are given no URL, so the server list and settings lookups rely on this
            // variable.
            Environment.SetEnvironmentVariable("BCF_CLIENT_SERVICES_URL", Server.BaseUrl);
        }

        public BcfApiServer.BcfApiServer Server { get; }

        public void Dispose() => Server.Dispose();
    }

    /// <summary>
    /// xUnit creates one ServerFixture for all classes in this collection and disposes it after
    /// them, so tests share one server and its stored state and do not run in parallel with each
    /// other.
    /// </summary>
    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }

    [Collection("server")]
    public class RestTests
    {
        private readonly string m_url;

        public RestTests(ServerFixture fixture)
        {
            m_url = fixture.Server.BaseUrl;
        }

        /// <summary>
        /// Runs three steps in order: Init on the protocol module, the login for the given API
        /// version and session id, then fetching the authorization code kept for that same session
        /// id; each caller passes its own session id.
        /// </summary>
        private string SignIn(string bcfVersion, string sessionId)
        {
            new RestProtocolModule().Init("1.0", "", "", "backup");
            new AuthenticationHandler().StartProcessToCallLogin(m_url, bcfVersion, "bcf-client", "bcf-secret", sessionId, "bcf", null);
            return new WebServiceWrapper().GetAuthorizationCode(sessionId);
        }

        [Fact]
        public void SignInGivesATokenForTheSessionCodeAndRefreshesIt()
        {
            string code = SignIn("2.1", "session-1");
            var info = new AuthenticationInfo();
            // No URL is passed to this AuthenticationInfo, so these endpoint values must come from
            // state set up earlier, by the sign-in or the environment variable.
            Assert.Equal(m_url + "authorize", info.AuthUrl);
            Assert.Equal(m_url + "token", info.TokenUrl);
            Assert.Equal(m_url + "register", info.DynamicClientRegUrl);
            Assert.True(info.SupportsHttpBasic);

            var handler = new AuthenticationHandler();
            var token = handler.GetTokenIfExist(code, "bcf-client", "bcf-secret", null);
            Assert.False(string.IsNullOrEmpty(token.AccessToken));
            Assert.Equal(3600, token.ExpiresInSeconds);
            var refreshed = handler.RefreshToken(m_url, "bcf-client", "bcf-secret", token);
            // The refresh must yield a new access token; an unchanged one would fail here.
            Assert.NotEqual(token.AccessToken, refreshed.AccessToken);
        }

        [Fact]
        public void ListsTheServersAndReadsTheirSettings()
        {
            var wrapper = new WebServiceWrapper();
            wrapper.Init("1.0", "", "");
            var servers = wrapper.GetAvailableServers();
            Assert.False(servers.HasError);
            // The list must come in this order, 2.1 then 3.0, which is why index 1 below is the
            // 3.0 server.
            Assert.Equal(new[] { "2.1", "3.0" }, servers.Result.Select(s => s.BcfVersion));
            Assert.All(servers.Result, s => Assert.Equal(m_url, s.ServerURL));

            var settings = wrapper.GetServerSettings(servers.Result[1].Id);
            Assert.Equal("3.0", settings.BcfVersion);
            Assert.Equal(m_url + "bcf/3.0", settings.BcfURL);
            Assert.Equal("bcf-client", settings.ClientId);
            Assert.Equal(m_url + "authorize", settings.OAuth2CodeUrl);
            // An unknown server id surfaces as HttpRequestException, not as an empty result.
            Assert.Throws<HttpRequestException>(() => wrapper.GetServerSettings("unknown"));
        }

        [Theory]
        [InlineData("2.1")]
        [InlineData("3.0")]
        public void AuthenticationAdapterRequestsInformationTokenAndRefresh(string bcfVersion)
        {
            var adapter = new AuthenticationAdapter();
            // The adapter returns raw JSON text, and the test reads the oauth2_token_url field
            // from it.
            JObject information = JObject.Parse(adapter.GetAuthenticationInformation(m_url, bcfVersion));
            Assert.Equal(m_url + "token", (string)information["oauth2_token_url"]);

            string code = SignIn(bcfVersion, "adapter-" + bcfVersion);
            var info = new AuthenticationInfo { VersionId = bcfVersion };
            // The authorization header value is passed ready-made, and the code comes from a
            // sign-in for the same API version under its own session id.
            JObject token = JObject.Parse(adapter.GetToken(info, "Basic YmNmLWNsaWVudDpiY2Ytc2VjcmV0", code, "http://localhost/callback"));
            // The refresh sends the refresh_token field of the previous response, with null as the
            // second argument.
            JObject refreshed = JObject.Parse(adapter.RefreshToken(info, null, (string)token["refresh_token"], "bcf-client", "bcf-secret"));
            Assert.NotEqual((string)token["access_token"], (string)refreshed["access_token"]);
        }

        [Fact]
        public void AnUnknownApiVersionIsRefusedWithTheSupportedVersions()
        {
            // Version 1.0 is refused with NotImplementedException, and its message lists the two
            // supported versions.
            var exception = Assert.Throws<NotImplementedException>(() => new AuthenticationAdapter().GetAuthenticationInformation(m_url, "1.0"));
            Assert.Equal("This adapter does only support BCF API version 2.1, 3.0", exception.Message);
        }

        [Theory]
        [InlineData("2.1")]
        [InlineData("3.0")]
        public void CommentsArePostedListedChangedAndDeleted(string bcfVersion)
        {
            var adapter = new CommentAdapter();
            // Both comments go to project p1, topic t1; the first one's guid is kept so it can be
            // changed and deleted later.
            string first = (string)JObject.Parse(adapter.PostComment(m_url, bcfVersion, "{\"comment\":\"first\"}", "p1", "t1"))["guid"];
            adapter.PostComment(m_url, bcfVersion, "{\"comment\":\"second\"}", "p1", "t1");
            // The count is 2 in both theory cases even though the first case leaves one comment on
            // the shared server, so the server is expected to keep comments apart per API version.
            Assert.Equal(2, JArray.Parse(adapter.GetComments(m_url, bcfVersion, "p1", "t1")).Count);

            Assert.Equal("changed", (string)JObject.Parse(adapter.PutComment(m_url, bcfVersion, "{\"comment\":\"changed\"}", "p1", "t1", first))["comment"]);
            Assert.True(adapter.DeleteComment(m_url, bcfVersion, "p1", "t1", first));
            // A second delete of the same guid returns false instead of throwing.
            Assert.False(adapter.DeleteComment(m_url, bcfVersion, "p1", "t1", first));
            JArray left = JArray.Parse(adapter.GetComments(m_url, bcfVersion, "p1", "t1"));
            Assert.Equal("second", (string)left.Single()["comment"]);
        }
    }
}
