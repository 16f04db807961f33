/*
 * Actions on a project: update, createTopic or createDocument.
 */
namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public enum ProjectActionDTO
    {
        update,
        createTopic,
        createDocument
    }
}
