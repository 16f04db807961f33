namespace weldavik.format.external.bcf.protocol.xml.dto
{
    /// <summary>
    /// Represents the a vector (x,y,z).
    /// </summary>
    public class VectorDTO
    {
        public VectorDTO()
        {
        }

        public VectorDTO(VectorDTO other)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
        }

        /// <summary>Part of the vector concerning x</summary>
        public double X { get; set; }

        /// <summary>Part of the vector concerning y</summary>
        public double Y { get; set; }

        /// <summary>Part of the vector concerning z</summary>
        public double Z { get; set; }
    }
}
