/*
 * Perspective camera whose point the exporter lists as text.
 */
namespace weldavik.format.external.bcf.csharp.export_.dto
{
    /// <summary>
    /// Data class used for Excel book export.
    /// </summary>
    public class PerspectiveCameraDTO
    {
        public PointDTO CameraViewPoint { get; set; }
    }
}
