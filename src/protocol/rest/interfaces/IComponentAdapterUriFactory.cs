/*
 * Builds the selected-components URI from the server, version, project, topic and viewpoint.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    using System;
    #endregion USING
    public interface IComponentAdapterUriFactory
    {
        Uri CreateGetSelectedComponentsUri(string serverUrl, string bcfVersion, string projectId, string topicId, string viewPointId);
    }
}
