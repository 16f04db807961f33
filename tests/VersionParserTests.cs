using System;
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
            Assert.Throws<Exception>(() => parser.Parse("2.0"));
        }
    }
}
