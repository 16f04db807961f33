/*
 * Converts BCF 3.0 camera data between the REST camera DTOs and Json.NET tokens, for both
 * orthogonal and perspective cameras. Each of the four methods is a single Json.NET call with
 * default serializer settings, so JSON property names follow the DTO members and any Json.NET
 * attributes on them. The version is chosen before these methods run: a VersionSpecificSelector
 * compares the requested version string with Version. IsDefault is true, so when the selector's
 * default fallback is enabled and no version matches, the selector picks this parser.
 */
namespace weldavik.format.external.bcf.csharp.Rest.Parser.v30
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
    public class CameraParser30 : ICameraParser, IVersionSpecific
    {
        #region THEPROPERTIES

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public string Version => BcfConstants.BCFVERSION30;

        /// <summary>
        /// Gets a value indicating whether this instance is default.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is default; otherwise, <c>false</c>.
        /// </value>
        public bool IsDefault => true;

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
            // Builds a JSON object token from the DTO's public properties, using Json.NET's
            // default serializer settings.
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
            // Same conversion as the orthogonal method, applied to a perspective camera DTO.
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
            // Maps token properties onto a new OrthogonalCameraDTO by name. With default settings,
            // Json.NET skips JSON properties that have no matching member.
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
            // Reverse of PerspectiveCameraDTOToJson: token properties are matched to DTO members
            // by name, and members with no matching property keep their defaults.
            return perspectiveCameraToken.ToObject<PerspectiveCameraDTO>();
        }

        #endregion THEOTHERMETHODS
    }
}
