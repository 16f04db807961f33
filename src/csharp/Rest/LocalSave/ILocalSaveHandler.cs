/*
 * Contract for keeping topics, comments and viewpoints as local files: save each kind, load topics
 * by project and comments or viewpoints by topic, and remove each kind.
 */
namespace weldavik.format.external.bcf.csharp.Rest.LocalSave
{
    #region USING
    using weldavik.format.external.bcf.protocol.rest.dto;
    using System.Collections.Generic;
    #endregion USING

    public interface ILocalSaveHandler
    {
        #region TOPICMETHODS
        /// <summary>
        /// Saves the specified object.
        /// </summary>
        /// <param name="topic">The object.</param>
        void SaveTopic(TopicDTO topic);
        void SaveComment(CommentDTO comment);
        void SaveViewPoint(ViewPointDTO viewPoint);

        /// <summary>
        /// In LocalSaveHandler these load methods return null when the parent folder does not
        /// exist.
        /// </summary>
        List<TopicDTO> LoadTopics(ProjectDTO projectDTO);
        List<CommentDTO> LoadComments(TopicDTO topicDTO);
        List<ViewPointDTO> LoadViewPoints(TopicDTO topicDTO);
        #endregion TOPICMETHODS

        #region REMOVEMETHODS
        void RemoveTopic(TopicDTO topic);
        void RemoveComment(CommentDTO comment);
        void RemoveViewPoint(ViewPointDTO viewPoint);
        #endregion REMOVEMETHODS
    }
}
