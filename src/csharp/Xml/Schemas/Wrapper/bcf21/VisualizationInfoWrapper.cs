/*
 * Visualisation info built by VisInfoParser from a viewpoint's selected components; the handler
 * writes it through the version factory.
 */
using System.Collections.Generic;
using System.Linq;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.bcf21
{
    public class VisualizationInfoWrapper : IVisualizationInfoWrapper
    {
        public System.Guid Guid { get; set; }

        string IVisualizationInfoWrapper.Guid
        {
            get { return Guid.ToString(); }
            set { Guid = System.Guid.Parse(value); }
        }

        public IList<IComponentWrapper> Components { get; set; }

        List<IComponentWrapper> IVisualizationInfoWrapper.Components
        {
            get { return Components?.ToList(); }
            set { Components = value; }
        }

        public bool IsDeleted => false;

        public IPerspectiveCameraWrapper PerspectiveCamera { get; set; }

        public IOrthogonalCameraWrapper OrthogonalCamera { get; set; }
    }
}
