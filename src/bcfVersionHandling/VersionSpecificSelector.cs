/*
 * Base class for picking an IVersionSpecific implementation by version string.
 */
namespace weldavik.format.external.bcf.bcfVersionHandling
{
    using weldavik.format.external.bcf.csharp.Rest.Resource;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public abstract class VersionSpecificSelector
    {
        /// <summary>
        /// Candidates in search order. A derived class must fill the list before GetVersionSpecific
        /// is called.
        /// </summary>
        protected List<IVersionSpecific> m_versionSpecific;

        protected IVersionSpecific GetVersionSpecific(string bcfVersion)
        {
            foreach (var singleVersionSpecific in m_versionSpecific)
            {
                // A match ignores case, and the first match in list order wins.
                if (String.Equals(singleVersionSpecific.Version.ToLower(), bcfVersion.ToLower()))
                    return singleVersionSpecific;
            }
            // When Config.Defaultconstructor is true, an unmatched version falls back to the first
            // entry whose IsDefault is true.
            if (Config.Defaultconstructor)
            {
                foreach (var singleVersionSpecific in m_versionSpecific)
                {
                    if (singleVersionSpecific.IsDefault)
                        return singleVersionSpecific;
                }
            }


            // If nothing was chosen, throws and lists every registered version.
            throw new NotImplementedException($"This adapter does only support BCF API version {string.Join(", ", m_versionSpecific.Select(v => v.Version))}");
        }
    }

}
