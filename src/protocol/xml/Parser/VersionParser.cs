/*
 * Maps a version string to the schema Version enum and accepts only the exact texts 2.1 and 3.0.
 */
using System;
using System.Text.RegularExpressions;
using weldavik.format.external.bcf.csharp.Rest.Resource;
using weldavik.format.external.bcf.csharp.Tools;
using weldavik.format.external.bcf.protocol.xml.interfaces;
using weldavik.format.external.bcf.protocol.xml.messaging;
using weldavik.format.external.bcf.protocol.xml.schema;
using Version = weldavik.format.external.bcf.protocol.xml.schema.Version;

namespace weldavik.format.external.bcf.protocol.xml.Parser
{
    public class VersionParser : IVersionParser
    {
        #region IVersionParser implementation
        public Version Parse(string bcfVersion)
        {
            Regex regex = new Regex("^(?<version>2.1|3.0)$");
            Match match = regex.Match(bcfVersion);
            // A failed match leaves the group value empty, so any other input, such as 2.0 or
            // 3.0.1, falls to the default branch and throws.
            switch (match.Groups["version"].Value)
            {
                case BcfConstants.BCFVERSION21: return Version.V21;
                case BcfConstants.BCFVERSION30: return Version.V30;
                default: throw new Exception(VersionParserMessages.ExceptionMessages.VERSION_PARSER_EXCEPTION_VERSION_NULL_OR_EMPTY);
            }
        }
        #endregion
    }
}
