/*
 * Hands out the registered implementation of a type: the first one found when the property bag
 * asks for that, else the one whose Version matches the bag's version (VersionSpecificSelector
 * rules). An implementation that is not version-specific serves every version itself.
 */
namespace weldavik.format.external.bcf.bcfVersionHandling
{
    using System.Collections.Generic;
    using System.Linq;
    using weldavik.format.external.bcf.corebcfClient.RestApiCommentSpecifics;
    using weldavik.format.external.bcf.csharp.Rest.Resource;
    using weldavik.format.external.bcf.csharp.Xml.Schemas.Enums;
    using weldavik.format.external.bcf.protocol.rest;

    public class VersionSpecificProviderManager : VersionSpecificSelector
    {
        private static readonly VersionSpecificProviderManager s_singleton = new VersionSpecificProviderManager();

        private readonly List<object> m_providers = new List<object>
        {
            new AuthenticationAdapterUriFactory(),
            new CommentUriBuilder(BcfConstants.BCFVERSION21),
            new CommentUriBuilder(BcfConstants.BCFVERSION30)
        };

        public static VersionSpecificProviderManager Singleton()
        {
            return s_singleton;
        }

        public T Get<T>(VersionSpecificProviderPropertyBag propertyBag)
        {
            var candidates = m_providers.OfType<T>().ToList();
            var versionSpecific = candidates.OfType<IVersionSpecific>().ToList();
            if (true.Equals(propertyBag[BCFNameSpaces.shouldReturnFirstFoundImplementation]) || versionSpecific.Count == 0)
                return candidates.First();
            lock (m_providers)
            {
                m_versionSpecific = versionSpecific;
                return (T)GetVersionSpecific((string)propertyBag[BCFNameSpaces.version]);
            }
        }
    }
}
