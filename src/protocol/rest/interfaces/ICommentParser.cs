/*
 * Converts between comment JSON and CommentDTOs: many comments with their parent topic, one
 * comment to JSON with or without all properties, and a response or plain JSON back to a DTO tied
 * to its topic.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    using weldavik.format.external.bcf.protocol.rest.dto;
    using System.Collections.Generic;
    #endregion USING

    public interface ICommentParser
    {
        #region MANY
        ResultDTO<IList<CommentDTO>> ParseMany(string commentsAsJson, string bcfVersion, TopicDTO parentTopic);
        #endregion MANY

        #region SINGLE
        string ParseSingle(CommentDTO comment);
        string ParseSingleAllProperties(CommentDTO comment);
        ResultDTO<CommentDTO> ParseResponse(string postResponse, string bcfVersion, TopicDTO parentTopic);
        CommentDTO JsonToDTO(string json, TopicDTO parentTopic);
        #endregion SINGLE
    }
}
