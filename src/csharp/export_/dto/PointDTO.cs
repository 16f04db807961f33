/*
 * A 3D point whose X, Y and Z the exporter writes as "X, Y, Z" text.
 */
namespace weldavik.format.external.bcf.csharp.export_.dto
{
    /// <summary>
    /// Data class used for Excel book export.
    /// </summary>
    public class PointDTO
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
