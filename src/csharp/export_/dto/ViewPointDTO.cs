/*
 * Viewpoint data for the export. Id names the snapshot PNG, Snapshot holds encoded image bytes,
 * and either camera supplies a position.
 */
namespace weldavik.format.external.bcf.csharp.export_.dto
{
    /// <summary>
    /// Data class used for Excel book export.
    /// </summary>
    public class ViewPointDTO
    {
        public string Id { get; set; }
        public byte[] Snapshot { get; set; }

        public OrthogonalCameraDTO OrthogonalCamera { get; set; }

        public PerspectiveCameraDTO PerspectiveCamera { get; set; }
    }
}
