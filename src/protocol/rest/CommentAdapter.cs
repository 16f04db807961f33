/*
 * Sends comment requests to a remote service. Each method asks GetApiAdapter for the builder
 * interface that matches its operation and the version. It builds the request Uri from the server,
 * project and topic ids, plus the comment id for update and delete, and returns the outcome of the
 * matching verb call. Post and put carry the comment as JSON text. Delete returns a bool from
 * SendDeleteRequest, while the other methods return strings.
 */
using weldavik.format.external.bcf.corebcfClient.RestApiCommentSpecifics;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Enums;
using weldavik.format.external.bcf.protocol.rest.interfaces.CommentSpecifics;
using weldavik.format.external.bcf.bcfVersionHandling;
using weldavik.format.external.bcf.protocol.rest.interfaces;

namespace weldavik.format.external.bcf.protocol.rest
{
    public partial class CommentAdapter : ICommentAdapter
    {
        /// <inheritdoc/>
        public string GetComments(string serverURL, string bcfVersion, string projectId, string topicId)
        {
            return GetApiAdapter<IGetCommentsUriBuilder>(bcfVersion)
                .CreateGetCommentsRequestUri(serverURL, projectId, topicId)
                .GetAsString();
        }

        /// <inheritdoc/>
        public string PostComment(string serverURL, string bcfVersion, string commentAsJson, string projectId, string topicId)
        {
            return GetApiAdapter<ICreateCommentUriBuilder>(bcfVersion)
                .CreatePostCommentRequestUri(serverURL, projectId, topicId)
                .PostCommentAsString(commentAsJson);
        }

        /// <inheritdoc/>
        public string PutComment(string serverURL, string bcfVersion, string commentAsJson, string projectId, string topicId, string commentId)
        {
            return GetApiAdapter<IModifyCommentUriBuilder>(bcfVersion)
                .CreatePutCommentRequestUri(serverURL, projectId, topicId, commentId)
                .PutCommentAsString(commentAsJson);
        }

        /// <inheritdoc/>
        public bool DeleteComment(string serverURL, string bcfVersion, string projectId, string topicId, string commentId)
        {
            return GetApiAdapter<IDeleteCommentUriBuilder>(bcfVersion)
                .CreateDeleteCommentRequestUri(serverURL, projectId, topicId, commentId)
                .SendDeleteRequest();
        }

        private T GetApiAdapter<T>(string bcfVersion)
        {
            return VersionSpecificProviderManager.Singleton().Get<T>(new VersionSpecificProviderPropertyBag(BCFNameSpaces.version, bcfVersion,
                                                                                      BCFNameSpaces.shouldReturnFirstFoundImplementation, false));
        }
    }
}
