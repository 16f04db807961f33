/*
 * Comment requests for one project and topic. Get, post and put return the response string, post
 * and put send comment JSON, and delete returns a bool.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    #endregion USING
    public interface ICommentAdapter
    {
        string GetComments(string serverURL, string bcfVersion, string projectId, string topicId);
        string PostComment(string serverURL, string bcfVersion, string commentAsJson, string projectId, string topicId);
        string PutComment(string serverURL, string bcfVersion, string commentAsJson, string projectId, string topicId, string commentId);
        bool DeleteComment(string serverURL, string bcfVersion, string projectId, string topicId, string commentId);

    }
}
