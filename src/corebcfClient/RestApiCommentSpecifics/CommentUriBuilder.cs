/*
 * Comment request Uris of one BCF API version (2.1 and 3.0 share the paths):
 * bcf/{version}/projects/{project}/topics/{topic}/comments[/{comment}].
 */
using System;
using weldavik.format.external.bcf.bcfVersionHandling;
using weldavik.format.external.bcf.protocol.rest.interfaces.CommentSpecifics;

namespace weldavik.format.external.bcf.corebcfClient.RestApiCommentSpecifics
{
    /// <summary>
    /// VersionSpecificProviderManager registers one instance for 2.1 and one for 3.0, and each
    /// instance is picked by its Version text.
    /// </summary>
    public class CommentUriBuilder : IGetCommentsUriBuilder, ICreateCommentUriBuilder, IModifyCommentUriBuilder, IDeleteCommentUriBuilder, IVersionSpecific
    {
        public CommentUriBuilder(string version)
        {
            Version = version;
        }

        public string Version { get; }

        public bool IsDefault => false;

        public Uri CreateGetCommentsRequestUri(string serverURL, string projectId, string topicId)
        {
            // Get and post use the same collection path, with no segment after comments.
            return CreateCommentsUri(serverURL, projectId, topicId, "");
        }

        public Uri CreatePostCommentRequestUri(string serverURL, string projectId, string topicId)
        {
            return CreateCommentsUri(serverURL, projectId, topicId, "");
        }

        public Uri CreatePutCommentRequestUri(string serverURL, string projectId, string topicId, string commentId)
        {
            // Put and delete add the escaped comment id as one more path segment.
            return CreateCommentsUri(serverURL, projectId, topicId, "/" + Uri.EscapeDataString(commentId));
        }

        public Uri CreateDeleteCommentRequestUri(string serverURL, string projectId, string topicId, string commentId)
        {
            return CreateCommentsUri(serverURL, projectId, topicId, "/" + Uri.EscapeDataString(commentId));
        }

        private Uri CreateCommentsUri(string serverURL, string projectId, string topicId, string commentPart)
        {
            return new Uri(new Uri(serverURL),
                $"bcf/{Version}/projects/{Uri.EscapeDataString(projectId)}/topics/{Uri.EscapeDataString(topicId)}/comments{commentPart}");
        }
    }
}
