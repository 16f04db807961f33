/*
 * Converts BCF 2.1 camera data between the REST camera DTOs and Json.NET tokens, for both
 * orthogonal and perspective cameras. Each method is one default Json.NET conversion, so the
 * output has the same shape as the 3.0 parser's. IsDefault is false, so a VersionSpecificSelector
 * never chooses this class as a fallback. It is returned only when the requested version equals
 * the 2.1 constant, ignoring case.
 */
namespace weldavik.format.external.bcf.csharp.Rest.Parser.v21
{
    #region USING
    using weldavik.format.external.bcf.bcfVersionHandling;
    using weldavik.format.external.bcf.csharp.Rest.Interfaces.Parser;
    using weldavik.format.external.bcf.csharp.Rest.Resource;
    using weldavik.format.external.bcf.protocol.rest.dto;
    using ICSharpCode.SharpZipLib.Zip;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    #endregion USING

    /// <summary>
    /// Implements the <see cref="ICameraParser" />
    /// </summary>
    /// <seealso cref="ICameraParser" />
    public class CameraParser21 : ICameraParser, IVersionSpecific
    {
        #region THEPROPERTIES
        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public string Version => BcfConstants.BCFVERSION21;

        /// <summary>
        /// Gets a value indicating whether this instance is default.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is default; otherwise, <c>false</c>.
        /// </value>
        public bool IsDefault => false;
        #endregion THEPROPERTIES

        #region THEOTHERMETHODS
        /// <summary>
        /// Creates a nice json string
        /// </summary>
        /// <param name="orthogonalCamera"></param>
        /// <param name="bcfVersion"></param>
        /// <returns></returns>
        public JToken OrthogonalCameraDTOToJson(OrthogonalCameraDTO orthogonalCamera, string bcfVersion)
        {
            // Serializes the DTO's public properties into a JSON object token with Json.NET's
            // default settings.
            return JToken.FromObject(orthogonalCamera);
        }

        /// <summary>
        /// Creates a nice json string
        /// </summary>
        /// <param name="perspectiveCamera"></param>
        /// <param name="bcfVersion"></param>
        /// <returns></returns>
        public JToken PerspectiveCameraDTOToJson(PerspectiveCameraDTO perspectiveCamera, string bcfVersion)
        {
            // Same conversion as for the orthogonal camera, applied to a perspective camera DTO.
            return JToken.FromObject(perspectiveCamera);
        }

        /// <summary>
        /// Converts the json to a orthogonal camera DTO
        /// </summary>
        /// <param name="orthogonalCameraToken"></param>
        /// <param name="bcfVersion"></param>
        /// <returns></returns>
        public OrthogonalCameraDTO JsonToDTOOrthogonalCamera(JToken orthogonalCameraToken, string bcfVersion)
        {
            // Fills a new OrthogonalCameraDTO from the token by matching property names.
            // Json.NET's default settings ignore extra JSON properties.
            return orthogonalCameraToken.ToObject<OrthogonalCameraDTO>();
        }

        /// <summary>
        /// Converts the json to a perspective camera DTO
        /// </summary>
        /// <param name="perspectiveCameraToken"></param>
        /// <param name="bcfVersion"></param>
        /// <returns></returns>
        public PerspectiveCameraDTO JsonToDTOPerspectiveCamera(JToken perspectiveCameraToken, string bcfVersion)
        {
            // Fills a new PerspectiveCameraDTO from the token by property name. Members with no
            // matching property stay at their defaults.
            return perspectiveCameraToken.ToObject<PerspectiveCameraDTO>();
        }
        #endregion THEOTHERMETHODS
    }
}
