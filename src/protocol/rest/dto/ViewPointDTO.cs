/*
 * Groups one REST viewpoint's id, orthogonal and perspective cameras, snapshot, parent topic and
 * component list, tagged with the schema version passed in at construction.
 */
using System.Collections.Generic;
using ClrLib.Rest;

namespace weldavik.format.external.bcf.protocol.rest.dto
{
    /// <summary>
    /// A ViewPoint resource holding camera and original modelsdata settings
    /// </summary>
    public class ViewPointDTO : AbstractBcfDTO
    {
        /// <summary>
        /// The version string goes into BcfVersion, inherited from AbstractBcfDTO; no other
        /// property is set here, so all of them start null.
        /// </summary>
        public ViewPointDTO(string bcfVersion) : base(bcfVersion)
        {
        } 
        public string Id { get; set; }
        public OrthogonalCameraDTO OrthogonalCamera { get; set; }
        public PerspectiveCameraDTO PerspectiveCamera { get; set; }
        public SnapshotDTO Snapshot { get; set; }
        public TopicDTO ParentTopic { get; set; }
        public IList<ComponentDTO> Components { get; set; }
    }
}
