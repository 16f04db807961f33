/*
 * Orthogonal camera settings: position, direction and up vector as XML DTOs, plus aspect ratio and
 * view-to-world scale.
 */
namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper
{
    using weldavik.format.external.bcf.protocol.xml.dto;
    using System;

    public interface IOrthogonalCameraWrapper
    {
        PointDTO ViewPoint { get; set; }
        VectorDTO Direction { get; set; }
        VectorDTO UpVector { get; set; }
        Double AspectRatio { get; set; }
        Double ViewToWorldScale { get; set; }
    }
}
