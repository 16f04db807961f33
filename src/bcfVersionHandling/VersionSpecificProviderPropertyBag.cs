/*
 * Key and value pairs (BCFNameSpaces keys) that tell VersionSpecificProviderManager which
 * implementation to hand out.
 */
namespace weldavik.format.external.bcf.bcfVersionHandling
{
    using System.Collections.Generic;
    using weldavik.format.external.bcf.csharp.Xml.Schemas.Enums;

    /// <summary>
    /// Instances are read by VersionSpecificProviderManager.Get, which looks up the version and
    /// shouldReturnFirstFoundImplementation keys.
    /// </summary>
    public class VersionSpecificProviderPropertyBag
    {
        private readonly Dictionary<BCFNameSpaces, object> m_properties = new Dictionary<BCFNameSpaces, object>();

        public VersionSpecificProviderPropertyBag(params object[] keysAndValues)
        {
            // Arguments alternate between key and value, so (BCFNameSpaces.version, "3.0") stores
            // one pair. The i + 1 bound skips a trailing key that has no value, and a repeated key
            // keeps its last value.
            for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
                m_properties[(BCFNameSpaces)keysAndValues[i]] = keysAndValues[i + 1];
        }

        /// <summary>
        /// A missing key gives null instead of throwing.
        /// </summary>
        public object this[BCFNameSpaces key] => m_properties.TryGetValue(key, out object value) ? value : null;
    }
}
