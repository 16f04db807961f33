/*
 * Holds a point as X, Y and Z coordinates, without a version tag.
 */
namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public class PointDTO
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
