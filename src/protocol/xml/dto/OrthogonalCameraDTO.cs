namespace weldavik.format.external.bcf.protocol.xml.dto
{
    /// <summary>
    /// Represents the OrthogonalCamera (Camera View).
    /// </summary>
    public class OrthogonalCameraDTO
    {
        /// <summary>The camera view point (x,y,z)</summary>
        public PointDTO CameraViewPoint { get; set; }

        /// <summary>The camera direction (x,y,z)</summary>
        public VectorDTO CameraDirection { get; set; }

        /// <summary>The camera up vector (x,y,z)</summary>
        public VectorDTO CameraUpVector { get; set; }

        /// <summary>The orthogonal view to world scale</summary>
        public double ViewToWorldScale { get; set; }

        /// <summary>The aspect ratio</summary>
        public double AspectRatio { get; set; }
    }
}
