/*
 * Orthogonal camera whose point the exporter lists and measures.
 */
namespace weldavik.format.external.bcf.csharp.export_.dto
{
    /// <summary>
    /// Data class used for Excel book export.
    /// </summary>
    public class OrthogonalCameraDTO
    {
        public PointDTO CameraViewPoint { get; set; }
    }
}
