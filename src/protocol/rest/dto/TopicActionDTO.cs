/*
 * Actions on a topic: several kinds of update, creating comments and viewpoints, and deleteTopic.
 */
namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public enum TopicActionDTO
    {
        update,
        updateBimSnippet,
        updateRelatedTopics,
        updateDocumentReferences,
        updateFiles,
        createComment,
        createViewpoint,
        deleteTopic
    }
}
