/*
 * Builds visualisation info wrappers for the selected components of viewpoint DTOs. It makes one
 * wrapper per viewpoint that has components, and writes every component as a version 2.1 component
 * wrapper.
 */
using System;
using System.Collections.Generic;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.bcf21;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v21.VisualizationInfo;
using weldavik.format.external.bcf.protocol.xml.dto;
using weldavik.format.external.bcf.protocol.xml.interfaces;

namespace weldavik.format.external.bcf.protocol.xml.Parser
{
    public class VisInfoParser : IVisInfoParser
    {
        #region IVisInfoParser implementation
        public IList<IVisualizationInfoWrapper> ParseManyViewPointDTOs(IList<ViewPointDTO> viewPointDTOs)
        {
            List<IVisualizationInfoWrapper> result = new List<IVisualizationInfoWrapper>();

            foreach (ViewPointDTO viewpointDTO in viewPointDTOs)
            {
                // Viewpoints with a null or empty component list produce no entry, so the output
                // can be shorter than the input.
                if (viewpointDTO.SelectedComponents?.Count > 0)
                {
                    // Up to 2500 components are marked visible and not selected; above that they
                    // are marked selected and not visible. For example, 2500 components are all
                    // visible, and 2501 are all selected.
                    bool defaultVisibility = viewpointDTO.SelectedComponents.Count <= 2500;
                    IList<IComponentWrapper> components = new List<IComponentWrapper>();
                    foreach (ComponentDTO componentDTO in viewpointDTO.SelectedComponents)
                    {
                        components.Add(new ComponentWrapper21
                        {
                            IfcGuid = componentDTO.IfcGuid,
                            Selected = !defaultVisibility,
                            Visible = defaultVisibility
                        });
                    }

                    result.Add(new VisualizationInfoWrapper
                    {
                        Guid = Guid.Parse(viewpointDTO.Id),
                        Components = components
                    });
                }
            }

            return result;
        }
        #endregion IVisInfoParser
    }
}
