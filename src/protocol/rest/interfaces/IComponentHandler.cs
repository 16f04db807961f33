/*
 * Returns a viewpoint's selected components as ComponentDTOs wrapped in a ResultDTO, given the
 * server settings.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    using weldavik.format.external.bcf.protocol.rest.dto;
    using System.Collections.Generic;

    #endregion USING

    public interface IComponentHandler
    {
        #region READMETHODS
        ResultDTO<IList<ComponentDTO>> getSelectedComponentDTOs(ServerSettingsDTO serverSettings, ViewPointDTO parentViewPoint);
        #endregion READMETHODS
    }
}
