/*
 * Viewpoint built by ViewPointParser from a viewpoint transfer object: Guid, viewpoint file and
 * snapshot names and at most one camera; the handler writes it through the version factory.
 */
using System.Collections.Generic;
using weldavik.format.external.bcf.protocol.xml.dto;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.bcf30
{
    public class ViewpointWrapper : IViewPointWrapper
    {
        public System.Guid Guid { get; set; }

        string IViewPointWrapper.Guid => Guid.ToString();

        public string Viewpoint { get; set; }

        public string Snapshot { get; set; }

        public string ViewPointPath
        {
            get { return Viewpoint; }
            set { Viewpoint = value; }
        }

        public string SnapshotPath
        {
            get { return Snapshot; }
            set { Snapshot = value; }
        }

        public bool HasSnapshot => !string.IsNullOrEmpty(Snapshot);

        public bool IsDeleted => false;

        public OrthogonalCameraDTO OrthogonalCamera { get; set; }

        public PerspectiveCameraDTO PerspectiveCamera { get; set; }

        public IEnumerable<IComponentWrapper> Components { get; set; }
    }
}
