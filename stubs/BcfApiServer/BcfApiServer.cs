/*
 * Stand-in BCF API server for running and testing the REST side: a plain sign-in stand-in, not a
 * real identity service. It listens on http://127.0.0.1:{port}/, the port taken from the first
 * argument or the setting BCF_SERVER_PORT. It answers the auth information request, gives out its
 * own authorization code per sign-in session, exchanges a code for an access and refresh token,
 * refreshes a token, refuses an unknown code or refresh token, lists its servers and their
 * settings (client services), and keeps comments per project and topic in memory.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace BcfApiServer
{
    public class BcfApiServer : IDisposable
    {
        private static readonly string[] s_versions = { "2.1", "3.0" };
        private readonly HttpListener m_listener = new HttpListener();
        private readonly ConcurrentDictionary<string, string> m_codesBySession = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentDictionary<string, bool> m_openCodes = new ConcurrentDictionary<string, bool>();
        private readonly ConcurrentDictionary<string, bool> m_refreshTokens = new ConcurrentDictionary<string, bool>();
        private readonly ConcurrentDictionary<string, List<JObject>> m_comments = new ConcurrentDictionary<string, List<JObject>>();

        public BcfApiServer(int port)
        {
            BaseUrl = $"http://127.0.0.1:{port}/";
            m_listener.Prefixes.Add(BaseUrl);
        }

        public string BaseUrl { get; }

        public static void Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("BCF_SERVER_PORT") ?? "5123");
            using (var server = new BcfApiServer(port))
            {
                server.Start();
                Console.WriteLine($"BCF API stand-in listening on {server.BaseUrl}; Enter stops it.");
                Console.ReadLine();
            }
        }

        public void Start()
        {
            m_listener.Start();
            new Thread(() =>
            {
                while (m_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = m_listener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    catch (ObjectDisposedException) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Answer(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        private void Answer(HttpListenerContext context)
        {
            int status = 200;
            string body;
            try
            {
                string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
                string requestBody = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                body = Route(context.Request.HttpMethod, path, context.Request.QueryString, requestBody, ref status);
            }
            catch (Exception exception)
            {
                status = 400;
                body = new JObject { { "message", exception.Message } }.ToString();
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = body.StartsWith("{") || body.StartsWith("[") ? "application/json" : "text/plain";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private string Route(string method, string[] path, System.Collections.Specialized.NameValueCollection query, string requestBody, ref int status)
        {
            string route = method + " " + string.Join("/", path.Take(2));
            if (route == "GET authorize")
            {
                // Here authorize returns the code as the response body and ignores client_id,
                // redirect_uri and response_type. An OAuth 2.0 authorization endpoint instead
                // checks the client and redirects to redirect_uri with the code and state.
                string code = Guid.NewGuid().ToString("N");
                m_codesBySession[query["state"] ?? ""] = code;
                m_openCodes[code] = true;
                return code;
            }
            if (route == "POST token")
                return Token(HttpUtility.ParseQueryString(requestBody), ref status);
            if (route == "GET clientservices/servers")
            {
                var servers = new JArray(s_versions.Select(v => new JObject { { "Id", "local-" + v }, { "ServerUrl", BaseUrl }, { "BcfVersion", v } }));
                if (path.Length == 2)
                    return servers.ToString();
                JObject server = servers.OfType<JObject>().FirstOrDefault(s => (string)s["Id"] == path[2]);
                if (server == null)
                    return NotFound(ref status);
                return new JObject
                {
                    { "BcfVersion", server["BcfVersion"] }, { "ServerUrl", BaseUrl }, { "BcfUrl", BaseUrl + "bcf/" + server["BcfVersion"] },
                    { "ClientId", "bcf-client" }, { "ClientSecret", "bcf-secret" }, { "SessionId", Guid.NewGuid().ToString() },
                    { "Scope", "bcf" }, { "OAuth2CodeUrl", BaseUrl + "authorize" }
                }.ToString();
            }
            if (route == "GET clientservices/sessions" && path.Length == 4)
                return m_codesBySession.TryGetValue(path[2], out string sessionCode) ? sessionCode : NotFound(ref status);
            // BCF API 2.1 gives its auth information under bcf/2.1/auth, 3.0 under the Foundation API.
            if (method == "GET" && (string.Join("/", path) == "bcf/2.1/auth" || string.Join("/", path) == "foundation/1.0/auth"))
                return new JObject
                {
                    { "oauth2_auth_url", BaseUrl + "authorize" }, { "oauth2_token_url", BaseUrl + "token" },
                    { "oauth2_dynamic_client_reg_url", BaseUrl + "register" }, { "http_basic_supported", true }
                }.ToString();
            if (path.Length >= 3 && path[0] == "bcf" && s_versions.Contains(path[1]))
            {
                // Only comment routes are served, and the access token is never checked. Other BCF
                // API resources, such as projects, topics and viewpoints, get 404 here.
                if ((path.Length == 7 || path.Length == 8) && path[2] == "projects" && path[4] == "topics" && path[6] == "comments")
                    return Comments(method, string.Join("/", path.Take(6)), path.Length == 8 ? path[7] : null, requestBody, ref status);
            }
            return NotFound(ref status);
        }

        private string Token(System.Collections.Specialized.NameValueCollection form, ref int status)
        {
            // Only the grant type and the code or refresh token are checked here. OAuth 2.0 also
            // has the server authenticate a confidential client and match the redirect_uri of the
            // authorization request.
            bool known = form["grant_type"] == "authorization_code" && m_openCodes.TryRemove(form["code"] ?? "", out _)
                         || form["grant_type"] == "refresh_token" && m_refreshTokens.TryRemove(form["refresh_token"] ?? "", out _);
            if (!known)
            {
                status = 400;
                return new JObject { { "error", "invalid_grant" } }.ToString();
            }
            string refreshToken = Guid.NewGuid().ToString("N");
            m_refreshTokens[refreshToken] = true;
            return new JObject
            {
                { "access_token", Guid.NewGuid().ToString("N") }, { "token_type", "bearer" }, { "expires_in", 3600 }, { "refresh_token", refreshToken }
            }.ToString();
        }

        private string Comments(string method, string topicKey, string commentId, string requestBody, ref int status)
        {
            List<JObject> comments = m_comments.GetOrAdd(topicKey, _ => new List<JObject>());
            lock (comments)
            {
                JObject existing = comments.FirstOrDefault(c => (string)c["guid"] == commentId);
                if (commentId == null && method == "GET")
                    return new JArray(comments).ToString();
                if (commentId == null && method == "POST")
                {
                    JObject comment = JObject.Parse(requestBody);
                    comment["guid"] = Guid.NewGuid().ToString();
                    comments.Add(comment);
                    status = 201;
                    return comment.ToString();
                }
                if (existing == null)
                    return NotFound(ref status);
                if (method == "PUT")
                {
                    JObject comment = JObject.Parse(requestBody);
                    comment["guid"] = commentId;
                    comments[comments.IndexOf(existing)] = comment;
                    return comment.ToString();
                }
                if (method == "DELETE")
                {
                    comments.Remove(existing);
                    return "";
                }
                return NotFound(ref status);
            }
        }

        private static string NotFound(ref int status)
        {
            status = 404;
            return new JObject { { "message", "not found" } }.ToString();
        }
    }
}
