namespace weldavik.format.external.bcf.protocol.xml.dto
{
    /// <summary>
    /// Represents the a point (x,y,z).
    /// </summary>
    public class PointDTO
    {
        public PointDTO()
        {
        }

        public PointDTO(PointDTO other)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
        }

        #region public
        /// <summary>Parts of the viewpoint concerning x</summary>
        public double X { get; set; }

        /// <summary>Parts of the viewpoint concerning y</summary>
        public double Y { get; set; }

        /// <summary>Parts of the viewpoint concerning z</summary>
        public double Z { get; set; }
        #endregion public
    }
}
