/*
 * Builds the request Uri of one comment operation of a BCF API version from the server URL, the
 * project and topic ids, and for update and delete the comment id.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces.CommentSpecifics
{
    #region USING
    using System;
    #endregion USING
    public interface IGetCommentsUriBuilder
    {
        Uri CreateGetCommentsRequestUri(string serverURL, string projectId, string topicId);
    }

    public interface ICreateCommentUriBuilder
    {
        Uri CreatePostCommentRequestUri(string serverURL, string projectId, string topicId);
    }

    public interface IModifyCommentUriBuilder
    {
        Uri CreatePutCommentRequestUri(string serverURL, string projectId, string topicId, string commentId);
    }

    public interface IDeleteCommentUriBuilder
    {
        Uri CreateDeleteCommentRequestUri(string serverURL, string projectId, string topicId, string commentId);
    }
}
