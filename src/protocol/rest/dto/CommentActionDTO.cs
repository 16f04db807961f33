/*
 * Actions on a comment: update or deleteComment.
 */
namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public enum CommentActionDTO
    {
        update,
        deleteComment
    }
}
