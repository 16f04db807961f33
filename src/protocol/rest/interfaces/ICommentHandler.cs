/*
 * Comment operations on DTOs, each wrapped in a ResultDTO and given server settings: list a
 * topic's comments, add, save and delete.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    using weldavik.format.external.bcf.protocol.rest.dto;
    using System.Collections.Generic;
    #endregion USING

    public interface ICommentHandler
    {
        #region READMETHODS
        ResultDTO<IList<CommentDTO>> getCommentDTOs(ServerSettingsDTO serverSettings, TopicDTO parentTopic);
        #endregion READMETHODS

        #region WRITEMETHODS
        ResultDTO<CommentDTO> addComment(ServerSettingsDTO serverSettings, CommentDTO comment);
        /// <summary>
        /// saveComment and DeleteComment take the comment first and the settings second, the
        /// reverse order of the other two methods.
        /// </summary>
        ResultDTO<CommentDTO> saveComment(CommentDTO comment, ServerSettingsDTO serverSettings);
        ResultDTO<bool> DeleteComment(CommentDTO comment, ServerSettingsDTO serverSettings);
        #endregion WRITEMETHODS
    }
}
