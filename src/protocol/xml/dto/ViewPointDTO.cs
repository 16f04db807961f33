using System.Collections.Generic;

namespace weldavik.format.external.bcf.protocol.xml.dto
{
    /// <summary>
    /// Represents the viewpoint of a topic.
    /// </summary>
    public class ViewPointDTO
    {
        #region public
        /// <summary>The id of the viewpoint.</summary>
        public string Id { get; set; }

        /// <summary>The OrthogonalCamera object.</summary>
        public OrthogonalCameraDTO OrthogonalCamera { get; set; }

        /// <summary>The PerspectiveCamera object.</summary>
        public PerspectiveCameraDTO PerspectiveCamera { get; set; }
        
        /// <summary>The viewpoint snapshot image data.</summary>
        public byte[] Snapshot { get; set; }

        /// <summary>Visinfo xml document</summary>
        public string ViewPointFileName { get; set; }

        /// <summary>Which model body is being watched - probably including a component id for corresponding component in a IFC model.</summary>
        public IList<ComponentDTO> SelectedComponents { get; set; } // <Components><Selection>…

        // This is the only non-standard, non-BIM Collaboration Format related property
        public bool IsDeleted { get; set; }
        #endregion public
    }
}
