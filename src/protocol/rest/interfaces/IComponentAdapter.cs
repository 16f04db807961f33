/*
 * Requests a viewpoint's selected components, returning the response string.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    #endregion USING
    public interface IComponentAdapter
    {
        string GetSelectedComponents(string serverURL, string bcfVersion, string projectId, string topicId, string viewPointId);
    }
}
