/*
 * Checks VersionParser, which maps "2.1" and "3.0" to Version values and throws for "2.0". It also
 * checks TopicParser.IsBcfRelatedFile, which accepts a markup file only inside a GUID-named folder
 * directly below the given root.
 */
using System;
using System.IO;
using weldavik.format.external.bcf.protocol.xml.Parser;
using weldavik.format.external.bcf.protocol.xml.schema;
using Xunit;

namespace BcfLibrary.Tests
{
    public class VersionParserTests
    {
        [Fact]
        public void ParsesTheTwoSupportedVersionsAndRefusesOthers()
        {
            var parser = new VersionParser();
            Assert.Equal(weldavik.format.external.bcf.protocol.xml.schema.Version.V21, parser.Parse("2.1"));
            Assert.Equal(weldavik.format.external.bcf.protocol.xml.schema.Version.V30, parser.Parse("3.0"));
            // Assert.Throws matches the exact type, so the parser must throw a plain Exception,
            // not a subclass.
            Assert.Throws<Exception>(() => parser.Parse("2.0"));
        }

        [Fact]
        public void OnlyFilesInAGuidFolderDirectlyBelowTheRootAreTopicFiles()
        {
            var parser = new TopicParser();
            string root = Path.Combine(Path.GetTempPath(), "bcf");
            Assert.True(parser.IsBcfRelatedFile(root, Path.Combine(root, "3f2504e0-4f89-11d3-9a0c-0305e82c3301", "markup.bcf")));
            // Braced upper-case GUID folder names are accepted as well as plain lower-case ones.
            Assert.True(parser.IsBcfRelatedFile(root, Path.Combine(root, "{3F2504E0-4F89-11D3-9A0C-0305E82C3301}", "markup.bcf")));
            // A non-GUID folder, a file directly in the root and a file one level deeper in a GUID
            // folder are all rejected.
            Assert.False(parser.IsBcfRelatedFile(root, Path.Combine(root, "Documents", "markup.bcf")));
            Assert.False(parser.IsBcfRelatedFile(root, Path.Combine(root, "markup.bcf")));
            Assert.False(parser.IsBcfRelatedFile(root, Path.Combine(root, "3f2504e0-4f89-11d3-9a0c-0305e82c3301", "x", "markup.bcf")));
            // An empty path throws rather than returning false.
            Assert.Throws<Exception>(() => parser.IsBcfRelatedFile(root, ""));
        }
    }
}
