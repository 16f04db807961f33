/*
 * JSON member names of the BCF API camera, point and vector objects.
 */
namespace weldavik.format.external.bcf.csharp.Rest.Constants
{
    /// <summary>
    /// Names are in snake case as they appear in the JSON. X, Y and Z are the coordinate members
    /// inside each point or vector object, such as camera_view_point or camera_direction.
    /// </summary>
    public static class RestKeys
    {
        public const string ASPECT_RATIO = "aspect_ratio";
        public const string CAMERA_UP_VECTOR = "camera_up_vector";
        public const string CAMERA_DIRECTION = "camera_direction";
        public const string VIEW_POINT = "camera_view_point";
        public const string VIEW_TO_WORLD_SCALE = "view_to_world_scale";
        public const string FIELD_OF_VIEW = "field_of_view";
        public const string X = "x";
        public const string Y = "y";
        public const string Z = "z";
    }
}
