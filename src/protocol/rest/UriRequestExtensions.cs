/*
 * The HTTP requests of the REST side, sent to a built Uri. A request with no Authorization of its
 * own carries the access token of AuthenticationTokenSingleton, when there is one. A refused
 * request throws HttpRequestException, except a delete, which answers false.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using weldavik.format.external.bcf.protocol.rest.Authentication;

namespace weldavik.format.external.bcf.protocol.rest
{
    public static class UriRequestExtensions
    {
        /// <summary>
        /// One client serves every request and is not disposed, so connections can be reused.
        /// Authorization is set per request by Authorize, not as a default header.
        /// </summary>
        private static readonly HttpClient s_httpClient = new HttpClient();

        public static string GetAsString(this Uri uri)
        {
            // Every request blocks on .Result. A failure to send surfaces wrapped in
            // AggregateException, while an error status throws HttpRequestException from Send.
            return Send(new HttpRequestMessage(HttpMethod.Get, uri));
        }

        public static string PostAsString(this Uri uri, string authorization, string authorizationCode, string redirectUri)
        {
            // Authorization-code grant: the form body holds grant_type=authorization_code, code
            // and redirect_uri.
            return PostForm(uri, authorization, "authorization_code", "code", authorizationCode, "redirect_uri", redirectUri);
        }

        public static string PostAsString(this Uri uri, string authorization, string refreshToken, string clientId, string clientSecret)
        {
            // Refresh grant: the form body holds grant_type=refresh_token, refresh_token,
            // client_id and client_secret.
            return PostForm(uri, authorization, "refresh_token", "refresh_token", refreshToken, "client_id", clientId, "client_secret", clientSecret);
        }

        public static string PostCommentAsString(this Uri uri, string commentAsJson)
        {
            // The comment JSON is sent as UTF-8 application/json, and the response body is
            // returned as text.
            return Send(new HttpRequestMessage(HttpMethod.Post, uri) { Content = new StringContent(commentAsJson, Encoding.UTF8, "application/json") });
        }

        public static string PutCommentAsString(this Uri uri, string commentAsJson)
        {
            return Send(new HttpRequestMessage(HttpMethod.Put, uri) { Content = new StringContent(commentAsJson, Encoding.UTF8, "application/json") });
        }

        public static bool SendDeleteRequest(this Uri uri)
        {
            // EnsureSuccessStatusCode is not called here, so an error status gives false instead
            // of an exception. A failure to send still throws.
            using (HttpResponseMessage response = s_httpClient.SendAsync(Authorize(new HttpRequestMessage(HttpMethod.Delete, uri))).Result)
                return response.IsSuccessStatusCode;
        }

        private static string PostForm(Uri uri, string authorization, string grantType, params string[] namesAndValues)
        {
            var form = new Dictionary<string, string> { { "grant_type", grantType } };
            // Pairs are added after grant_type. A trailing name with no value is skipped, and a
            // repeated name overwrites the earlier value.
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
                form[namesAndValues[i]] = namesAndValues[i + 1];
            var request = new HttpRequestMessage(HttpMethod.Post, uri) { Content = new FormUrlEncodedContent(form) };
            // A null or empty authorization adds no header of its own, which leaves Authorize free
            // to add the stored token.
            if (!string.IsNullOrEmpty(authorization))
                request.Headers.TryAddWithoutValidation("Authorization", authorization);
            return Send(request);
        }

        private static HttpRequestMessage Authorize(HttpRequestMessage request)
        {
            var token = AuthenticationTokenSingleton.Instance.AuthenticationToken;
            // An Authorization header already on the request wins. With no stored token the
            // request goes out without one. The header scheme is the text of token.Scheme.
            if (request.Headers.Authorization == null && token != null)
                request.Headers.Authorization = new AuthenticationHeaderValue(token.Scheme.ToString(), token.AccessToken);
            return request;
        }

        private static string Send(HttpRequestMessage request)
        {
            using (HttpResponseMessage response = s_httpClient.SendAsync(Authorize(request)).Result)
            {
                // Any non-success status throws before the body is read. The using block disposes
                // the response either way.
                response.EnsureSuccessStatusCode();
                return response.Content.ReadAsStringAsync().Result;
            }
        }
    }
}
