/*
 * Contract for converting orthogonal and perspective camera DTOs to and from Json.NET tokens, each
 * call given a BCF version string. CameraParser21 and CameraParser30 implement it.
 */
namespace weldavik.format.external.bcf.csharp.Rest.Interfaces.Parser
{
    #region USING
    using weldavik.format.external.bcf.protocol.rest.dto;
    using Newtonsoft.Json.Linq;
    #endregion USING
    public interface ICameraParser
    {
        JToken OrthogonalCameraDTOToJson(OrthogonalCameraDTO orthogonalCamera, string bcfVersion);

        JToken PerspectiveCameraDTOToJson(PerspectiveCameraDTO perspectiveCamera, string bcfVersion);

        OrthogonalCameraDTO JsonToDTOOrthogonalCamera(JToken orthogonalCameraToken, string bcfVersion);

        PerspectiveCameraDTO JsonToDTOPerspectiveCamera(JToken perspectiveCameraToken, string bcfVersion);
    }
}
