/*
 * Parses selected-components JSON into ComponentDTOs for a parent viewpoint, wrapped in a
 * ResultDTO.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    #region USING
    using weldavik.format.external.bcf.protocol.rest.dto;
    using System.Collections.Generic;
    #endregion USING

    public interface IComponentParser
    {
        ResultDTO<IList<ComponentDTO>> ParseManySelected(string selectedComponentsAsJson, ViewPointDTO parentViewPoint);
    }
}
