/*
 * Builds the URIs to list, post, update and delete comments. Each takes the server URL, BCF
 * version, project and topic, and update and delete also take a comment Id.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    using System;
    #endregion USING
    public interface ICommentAdapterUriFactory
    {
        Uri CreateGetCommentsUri(string serverUrl, string bcfVersion, string projectId, string topicId);
        Uri CreatePostCommentUri(string serverUrl, string bcfVersion, string projectId, string topicId);
        Uri CreatePutCommentUri(string serverUrl, string bcfVersion, string projectId, string topicId, string commentId);
        Uri CreateDeleteCommentUri(string serverURL, string bcfVersion, string projectId, string topicId, string commentId);
    }
}
