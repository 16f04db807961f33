/*
 * Describes a perspective view by camera position, direction and up vectors, a field of view and a
 * nullable aspect ratio, tagged with the BCF version.
 */
namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public class PerspectiveCameraDTO : AbstractBcfDTO
    {
        public PerspectiveCameraDTO(string bcfVersion) : base(bcfVersion)
        {
        }
        public PointDTO CameraViewPoint { get; set; }
        public VectorDTO CameraDirection { get; set; }
        public VectorDTO CameraUpVector { get; set; }

        public double FieldOfView { get; set; }
        public double? AspectRatio { get; set; }
    }
}
