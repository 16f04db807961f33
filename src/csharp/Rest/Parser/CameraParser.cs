/*
 * Converts orthogonal and perspective camera DTOs to and from Json.NET tokens for the REST side.
 * Each method rejects a null argument with ArgumentNullException and reads or writes the scalar
 * fields itself. The nested point and vector objects go to PointParser and VectorParser instances
 * created afresh in every call, which keep no state between calls.
 */
using weldavik.format.external.bcf.csharp.Rest.Constants;
using weldavik.format.external.bcf.csharp.Rest.Interfaces.Parser;
using weldavik.format.external.bcf.protocol.rest.dto;
using Newtonsoft.Json.Linq;
using System;
using weldavik.format.external.bcf.bcfVersionHandling;

namespace weldavik.format.external.bcf.csharp.Rest.Parser
{
    public class CameraParser : VersionSpecificSelector, ICameraParser
    {
        public OrthogonalCameraDTO JsonToDTOOrthogonalCamera(JToken orthogonalCameraToken, string bcfVersion)
        {
            if (orthogonalCameraToken == null)
                throw new ArgumentNullException(nameof(orthogonalCameraToken));

            var pointParser = new PointParser();
            var vectorParser = new VectorParser();
            // The DTO's CameraViewPoint property is filled from the RestKeys.VIEW_POINT entry, so the JSON
            // view point and the DTO's CameraViewPoint are the same value under different names.
            var orthogonalCamera = new OrthogonalCameraDTO(bcfVersion)
            {
                AspectRatio = orthogonalCameraToken[RestKeys.ASPECT_RATIO]?.ToObject<double?>(),
                CameraUpVector = vectorParser.JsonToDTO(orthogonalCameraToken[RestKeys.CAMERA_UP_VECTOR]),
                CameraDirection = vectorParser.JsonToDTO(orthogonalCameraToken[RestKeys.CAMERA_DIRECTION]),
                CameraViewPoint = pointParser.JsonToDTO(orthogonalCameraToken[RestKeys.VIEW_POINT]),
                ViewToWorldScale = orthogonalCameraToken[RestKeys.VIEW_TO_WORLD_SCALE].ToObject<double>()
            };

            return orthogonalCamera;
        }

        public PerspectiveCameraDTO JsonToDTOPerspectiveCamera(JToken perspectiveCameraToken, string bcfVersion)
        {
            if (perspectiveCameraToken == null)
                throw new ArgumentNullException(nameof(perspectiveCameraToken));

            var pointParser = new PointParser();
            var vectorParser = new VectorParser();

            // Uses the same lookups as the orthogonal case, with FieldOfView in place of
            // ViewToWorldScale; for example, a token with aspect ratio 1.5 and field of view 60
            // yields AspectRatio 1.5 and FieldOfView 60.0. A missing or null aspect ratio (2.1 has
            // none) gives a null AspectRatio.
            var perspectiveCamera = new PerspectiveCameraDTO(bcfVersion)
            {
                AspectRatio = perspectiveCameraToken[RestKeys.ASPECT_RATIO]?.ToObject<double?>(),
                CameraUpVector = vectorParser.JsonToDTO(perspectiveCameraToken[RestKeys.CAMERA_UP_VECTOR]),
                CameraDirection = vectorParser.JsonToDTO(perspectiveCameraToken[RestKeys.CAMERA_DIRECTION]),
                FieldOfView = perspectiveCameraToken[RestKeys.FIELD_OF_VIEW].ToObject<double>(),
                CameraViewPoint = pointParser.JsonToDTO(perspectiveCameraToken[RestKeys.VIEW_POINT])
            };
            return perspectiveCamera;
        }

        public JToken OrthogonalCameraDTOToJson(OrthogonalCameraDTO orthogonalCamera, string bcfVersion)
        {
            if (orthogonalCamera == null)
                throw new ArgumentNullException(nameof(orthogonalCamera));

            var vectorParser = new VectorParser();
            var pointParser = new PointParser();

            // Properties are added in initializer order (aspect ratio, up vector, direction, view
            // point, scale), so serialized output lists them that way. A null CameraUpVector, CameraDirection
            // or CameraViewPoint throws ArgumentNullException from the nested parser before the object is
            // complete.
            var json = new JObject()
            {
                { RestKeys.ASPECT_RATIO, orthogonalCamera.AspectRatio },
                {RestKeys.CAMERA_UP_VECTOR, vectorParser.DTOToJson(orthogonalCamera.CameraUpVector) },
                {RestKeys.CAMERA_DIRECTION, vectorParser.DTOToJson(orthogonalCamera.CameraDirection) },
                {RestKeys.VIEW_POINT, pointParser.DTOToJson(orthogonalCamera.CameraViewPoint)},
                {RestKeys.VIEW_TO_WORLD_SCALE, orthogonalCamera.ViewToWorldScale },
            };
            return json;
        }

        public JToken PerspectiveCameraDTOToJson(PerspectiveCameraDTO perspectiveCamera, string bcfVersion)
        {
            if (perspectiveCamera == null)
                throw new ArgumentNullException(nameof(perspectiveCamera));

            var vectorParser = new VectorParser();
            var pointParser = new PointParser();

            // The perspective output has the same shape with FieldOfView in place of
            // ViewToWorldScale, so a DTO written here and read back by JsonToDTOPerspectiveCamera
            // gives back the same five values.
            var json = new JObject()
            {
                {RestKeys.ASPECT_RATIO, perspectiveCamera.AspectRatio},
                {RestKeys.CAMERA_UP_VECTOR, vectorParser.DTOToJson(perspectiveCamera.CameraUpVector)},
                {RestKeys.CAMERA_DIRECTION, vectorParser.DTOToJson(perspectiveCamera.CameraDirection)},
                {RestKeys.FIELD_OF_VIEW, perspectiveCamera.FieldOfView},
                {RestKeys.VIEW_POINT, pointParser.DTOToJson(perspectiveCamera.CameraViewPoint)}
            };
            return json;
        }
    }
}
