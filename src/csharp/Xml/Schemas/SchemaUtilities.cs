/*
 * Guid helpers of the schema layer.
 */
using System;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas
{
    public static class SchemaUtilities
    {
        public static string GetGuid()
        {
            return Guid.NewGuid().ToString();
        }
    }

    public static class GuidHelper
    {
        /// <summary>
        /// Returns the last path segment of a reference such as a Guid or a Uri ending in one;
        /// null stays null.
        /// </summary>
        public static string GetGuidFromUri(string uri)
        {
            return uri?.Substring(uri.TrimEnd('/').LastIndexOf('/') + 1).TrimEnd('/');
        }
    }
}
