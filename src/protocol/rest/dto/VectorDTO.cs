/*
 * Carries the X, Y and Z components of a vector as plain doubles.
 */
using Newtonsoft.Json;

namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public class VectorDTO
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
