/*
 * Describes an orthogonal view by camera position, direction and up vectors, a view-to-world scale
 * and a nullable aspect ratio, tagged with the BCF version.
 */
namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public class OrthogonalCameraDTO : AbstractBcfDTO
    {
        public OrthogonalCameraDTO(string bcfVersion) : base(bcfVersion)
        {
        }

        public PointDTO CameraViewPoint { get; set; }
        public VectorDTO CameraDirection { get; set; }
        public VectorDTO CameraUpVector { get; set; }

        public double ViewToWorldScale { get; set; }
        public double? AspectRatio { get; set; }
    }
}
