/*
 * Viewpoint entry with a read-only Guid and deleted flag, and settable viewpoint and snapshot
 * paths.
 */
namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper
{
    using System.Collections.Generic;
    using weldavik.format.external.bcf.protocol.xml.dto;

    public interface IViewPointWrapper
    {
        string Guid { get; }
        string ViewPointPath { get; set; }
        string SnapshotPath { get; set; }
        bool IsDeleted { get; }

        /// <summary>
        /// The viewpoint file and snapshot names, the same values as ViewPointPath and
        /// SnapshotPath.
        /// </summary>
        string Viewpoint { get; set; }
        string Snapshot { get; set; }
        bool HasSnapshot { get; }

        /// <summary>
        /// Cameras and selected components of the viewpoint file.
        /// </summary>
        OrthogonalCameraDTO OrthogonalCamera { get; set; }
        PerspectiveCameraDTO PerspectiveCamera { get; set; }
        IEnumerable<IComponentWrapper> Components { get; set; }
    }
}
