/*
 * Tests that write BCF archives of versions 2.1 and 3.0 through BcfZipHandler, from wrappers made
 * with WrapperFactory, then read them back through BcfZipHandler or XmlHandler and compare the
 * values. AddArchive builds the shared case: a project with two topics from Topic, one document
 * and an extensions file from WriteExtensions. AssertProject checks that case after a read from
 * the archive and after a read from an unzipped folder. Archives laid out by hand with WriteZip
 * cover reading files written outside the library, and zips that are not BCF. xUnit makes a new
 * instance for each test, so each test gets its own temporary folder and handler, and Dispose
 * removes both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper;
using weldavik.format.external.bcf.protocol.xml.dto;
using weldavik.format.external.bcf.protocol.xml.Handler;
using Xunit;

namespace BcfLibrary.Tests
{
    /// <summary>
    /// Archives and folders written through the handlers from wrappers made with WrapperFactory,
    /// and read back through the handlers.
    /// </summary>
    public class BcfArchiveTests : IDisposable
    {
        /// <summary>
        /// Bytes written as the snapshot file; AssertProject compares the snapshot read back
        /// against them byte for byte, so the read must return the file's content unchanged.
        /// </summary>
        private static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 1, 2, 3 };
        /// <summary>
        /// Created when the test instance is built; every written file, archive and extracted
        /// folder goes here, and Dispose deletes it with all its content.
        /// </summary>
        private readonly string m_root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "bcf-archive-" + Guid.NewGuid())).FullName;

        /// <summary>
        /// Shared by every handler call in a test, so a read can follow a write on the same
        /// instance.
        /// </summary>
        private readonly BcfZipHandler m_handler = new BcfZipHandler();

        /// <summary>
        /// The handler is disposed before the folder is deleted.
        /// </summary>
        public void Dispose()
        {
            m_handler.Dispose();
            Directory.Delete(m_root, true);
        }

        /// <summary>
        /// Appends the number as the last digit of the last group, so TopicGuid(1) ends in
        /// 000000000001 and TopicGuid(4) ends in 000000000004; only numbers 0 to 9 keep the group
        /// at twelve digits.
        /// </summary>
        private static string TopicGuid(int number) => "00000000-0000-0000-0000-00000000000" + number;

        /// <summary>
        /// A topic with its markup: the first of each pair has two comments and a viewpoint with a
        /// perspective camera, two components and a snapshot.
        /// </summary>
        private Tuple<IMarkupWrapper, IList<IVisualizationInfoWrapper>> Topic(WrapperFactory factory, int number, string title)
        {
            var topic = factory.CreateTopic(false);
            topic.Guid = TopicGuid(number);
            topic.Title = title;
            topic.TopicStatus = "Open";
            topic.TopicType = "Clash";
            topic.Priority = "High";
            topic.CreationAuthor = "ana@example.com";
            // The topic number is the day of January, so topic 1 is dated 1 January at 08:00 UTC,
            // which AssertProject expects.
            topic.CreationDate = new DateTime(2026, 1, number, 8, 0, 0, DateTimeKind.Utc);
            topic.AssignedTo = "ben@example.com";
            topic.Description = "Description " + number;
            topic.Labels = new[] { "Structure" };
            topic.DocumentReference = new[] { factory.CreateDocumentReference("10000000-0000-0000-0000-000000000001", "Plan", true, "http://example.com/plan.pdf") };
            var comments = new List<ICommentWrapper>();
            var viewPoints = new List<IViewPointWrapper>();
            var visInfos = new List<IVisualizationInfoWrapper>();
            // Only odd topics get comments, a viewpoint and a visualization info; even topics,
            // such as 2 and 4, stay empty, and AssertProject checks that the second topic has
            // neither.
            if (number % 2 == 1)
            {
                comments = WrapperFactoryTests.TwoComments(factory);
                // The viewpoint GUID ends in the topic number, so topic 1 gives
                // 20000000-0000-0000-0000-000000000001, the id AssertProject expects.
                string viewPointGuid = "20000000-0000-0000-0000-00000000000" + number;
                var viewPoint = factory.CreateViewPoint(viewPointGuid, false);
                viewPoint.Viewpoint = "viewpoint.bcfv";
                // Every odd topic points to the same snapshot.png path and rewrites it with the
                // same bytes; the wrapper holds only a path, so the file has to exist before the
                // archive is written.
                viewPoint.Snapshot = Path.Combine(m_root, "snapshot.png");
                File.WriteAllBytes(viewPoint.Snapshot, Png);
                viewPoints.Add(viewPoint);

                // Keyed by the viewpoint GUID, so it pairs with the viewpoint above;
                // AssertProject's camera and component checks rely on what this helper builds.
                visInfos.Add(WrapperFactoryTests.PerspectiveVisualizationInfo(factory, viewPointGuid));
            }
            // The visualization infos travel beside the markup, not inside it; the cast matches
            // the tuple type that AddBcfZip and UpdateBcfZip take.
            return Tuple.Create(factory.CreateMarkup(topic, comments, viewPoints), (IList<IVisualizationInfoWrapper>)visInfos);
        }

        /// <summary>
        /// Writes the extensions in each version's own form: 2.1 as an XSD that redefines
        /// markup.xsd and restricts TopicType to Clash and Issue and TopicStatus to Open; 3.0 as an
        /// Extensions XML that lists the same values. Both forms must read back as TopicTypes
        /// Clash, Issue and TopicStatuses Open.
        /// </summary>
        private string WriteExtensions(string version)
        {
            string path = Path.Combine(m_root, version == "2.1" ? "extensions.xsd" : "extensions.xml");
            File.WriteAllText(path, version == "2.1"
                ? "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:redefine schemaLocation=\"markup.xsd\">"
                  + "<xs:simpleType name=\"TopicType\"><xs:restriction base=\"TopicType\"><xs:enumeration value=\"Clash\"/><xs:enumeration value=\"Issue\"/></xs:restriction></xs:simpleType>"
                  + "<xs:simpleType name=\"TopicStatus\"><xs:restriction base=\"TopicStatus\"><xs:enumeration value=\"Open\"/></xs:restriction></xs:simpleType>"
                  + "</xs:redefine></xs:schema>"
                : "<Extensions><TopicTypes><TopicType>Clash</TopicType><TopicType>Issue</TopicType></TopicTypes>"
                  + "<TopicStatuses><TopicStatus>Open</TopicStatus></TopicStatuses></Extensions>");
            // The path goes to AddBcfZip as the extensions source.
            return path;
        }

        /// <summary>
        /// The project name is "Tower" plus the version, which makes the archive name; for 2.1 the
        /// archive is Tower2.1.bcf in the test folder, as the first test asserts. Topic 1 is "Wall
        /// clash" with comments and a viewpoint, and topic 2 is "Missing door" with neither.
        /// </summary>
        private ResultDTO<ProjectDTO> AddArchive(string version)
        {
            var factory = new WrapperFactory { Version = version };
            var project = factory.CreateProject();
            project.Guid = "30000000-0000-0000-0000-000000000001";
            project.Name = "Tower" + version;
            // Only the 2.1 project names its extension schema; the name matches the file
            // WriteExtensions writes for that version.
            if (version == "2.1")
                project.ExtensionSchema = "extensions.xsd";
            // The one project document; AssertProject checks only that a document with this file
            // name comes back.
            string document = Path.Combine(m_root, "plan.txt");
            File.WriteAllText(document, "plan");
            return m_handler.AddBcfZip(project,
                new List<Tuple<IMarkupWrapper, IList<IVisualizationInfoWrapper>>> { Topic(factory, 1, "Wall clash"), Topic(factory, 2, "Missing door") },
                new List<string> { document }, WriteExtensions(version), null);
        }

        /// <summary>
        /// Holds for both versions and for both the zipped and the unzipped read, so both forms
        /// must carry every value written by AddArchive.
        /// </summary>
        private static void AssertProject(ProjectDTO project, string version)
        {
            Assert.Equal("30000000-0000-0000-0000-000000000001", project.Id);
            Assert.Equal("Tower" + version, project.Name);
            Assert.Equal(new[] { "Clash", "Issue" }, project.Extensions.TopicTypes);
            Assert.Equal(new[] { "Wall clash", "Missing door" }, project.Topics.Select(t => t.Title));
            var topic = project.Topics[0];
            Assert.Equal(TopicGuid(1), topic.Id);
            Assert.Equal("Open", topic.Status);
            Assert.Equal("Clash", topic.Type);
            Assert.Equal("High", topic.Priority);
            Assert.Equal("ana@example.com", topic.CreationAuthor);
            // Comparing in UTC lets the check pass whatever DateTimeKind the read date has and on
            // any machine time zone.
            Assert.Equal(new DateTime(2026, 1, 1, 8, 0, 0, DateTimeKind.Utc), topic.CreationDate.ToUniversalTime());
            Assert.Equal("ben@example.com", topic.AssignedTo);
            Assert.Equal("Description 1", topic.Description);
            Assert.Equal(new[] { "Structure" }, topic.Labels);
            var reference = Assert.Single(topic.DocumentReferences);
            Assert.Equal("http://example.com/plan.pdf", reference.Reference);
            Assert.True(reference.IsExternal);
            // The two comment texts and the first comment's author come from
            // WrapperFactoryTests.TwoComments.
            Assert.Equal(new[] { "First", "Second" }, topic.Comments.Select(c => c.Comment));
            Assert.Equal("ben@example.com", topic.Comments[0].CreationAuthor);
            var viewPoint = Assert.Single(topic.ViewPoints);
            Assert.Equal("20000000-0000-0000-0000-000000000001", viewPoint.Id);
            Assert.Equal(Png, viewPoint.Snapshot);
            // The 1.0 makes the expected array a double array, so it compares with the three
            // coordinates.
            Assert.Equal(new[] { 1.0, 2, 3 }, new[] { viewPoint.PerspectiveCamera.CameraViewPoint.X, viewPoint.PerspectiveCamera.CameraViewPoint.Y, viewPoint.PerspectiveCamera.CameraViewPoint.Z });
            Assert.Equal(1.0, viewPoint.PerspectiveCamera.CameraDirection.Y);
            Assert.Equal(1.0, viewPoint.PerspectiveCamera.CameraUpVector.Z);
            Assert.Equal(60, viewPoint.PerspectiveCamera.FieldOfView);
            // Only a perspective camera was written, so no orthogonal camera may appear on
            // reading.
            Assert.Null(viewPoint.OrthogonalCamera);
            Assert.Equal(new[] { "0abcdefghijklmnopqrstu", "1abcdefghijklmnopqrstu" }, viewPoint.SelectedComponents.Select(c => c.IfcGuid));
            Assert.Empty(project.Topics[1].Comments);
            Assert.Empty(project.Topics[1].ViewPoints);
            var document = Assert.Single(project.Documents);
            // Only the file name is compared, because FQFileName is a full path in a folder chosen
            // by the reader.
            Assert.Equal("plan.txt", Path.GetFileName(document.FQFileName));
        }

        [Theory]
        [InlineData("2.1")]
        [InlineData("3.0")]
        public void ArchiveWrittenWithAddBcfZipReadsBackWithEveryValue(string version)
        {
            // Joining the error messages into the assert message shows why a write failed.
            var written = AddArchive(version);
            Assert.False(written.HasError, string.Join("; ", written.Error.Select(e => e.Message)));
            // The archive is placed in the test folder and named after the project, so Source must
            // be that path.
            string archive = Path.Combine(m_root, "Tower" + version + ".bcf");
            Assert.Equal(archive, written.Result.Source);

            var read = m_handler.GetProjectFromBcfZip(archive, null);
            Assert.False(read.HasError, string.Join("; ", read.Error.Select(e => e.Message)));
            AssertProject(read.Result, version);
            using (var zip = new ZipFile(archive))
            {
                // Each topic's markup lies in a folder named by the topic GUID.
                Assert.Contains(zip.Cast<ZipEntry>(), e => e.Name == TopicGuid(1) + "/markup.bcf");
                // Only the 2.1 archive carries a DetailedVersion of 2.1 in bcf.version; for 3.0
                // the check expects the text to be absent.
                using (var reader = new StreamReader(zip.GetInputStream(zip.GetEntry("bcf.version"))))
                    Assert.Equal(version == "2.1", reader.ReadToEnd().Contains("<DetailedVersion>2.1</DetailedVersion>"));
            }

            // Reads the extensions straight from the archive; both versions must give the single
            // status Open.
            var extensions = m_handler.GetExtensions(archive);
            Assert.Equal(new[] { "Open" }, extensions.Result.TopicStatuses);
        }

        [Fact]
        public void UpdateBcfZipAddsAndChangesTopicsAndKeepsTheOthers()
        {
            // Starts from the 2.1 archive with topics 1 and 2. The update brings topic 2 under a
            // new title and a new topic 4, so the expected titles show topic 1 kept, topic 2
            // changed in place and topic 4 appended.
            ProjectDTO written = AddArchive("2.1").Result;
            var factory = new WrapperFactory { Version = "2.1" };
            var project = factory.CreateProject();
            project.Guid = written.Id;
            project.Name = written.Name;
            // No documents are passed, yet the document already in the archive must survive.
            var updated = m_handler.UpdateBcfZip(project,
                new List<Tuple<IMarkupWrapper, IList<IVisualizationInfoWrapper>>> { Topic(factory, 2, "Door moved"), Topic(factory, 4, "New pipe") },
                null, written, written.Source, null);
            Assert.False(updated.HasError, string.Join("; ", updated.Error.Select(e => e.Message)));

            var read = m_handler.GetProjectFromBcfZip(written.Source, null).Result;
            Assert.Equal(new[] { "Wall clash", "Door moved", "New pipe" }, read.Topics.Select(t => t.Title));
            // Topic 1 was not in the update, so its two comments must be kept.
            Assert.Equal(2, read.Topics[0].Comments.Count);
            Assert.Single(read.Documents);

            // Updating an archive that does not exist must report an error rather than create it.
            var missing = m_handler.UpdateBcfZip(project, new List<Tuple<IMarkupWrapper, IList<IVisualizationInfoWrapper>>>(), null, written, Path.Combine(m_root, "none.bcf"), null);
            Assert.True(missing.HasError);
        }

        [Fact]
        public void MissingFilesAndZipsThatAreNotBcfGiveErrors()
        {
            // A missing archive still gives a Result with an empty topic list, so callers can read
            // Result without a null check.
            var missing = m_handler.GetProjectFromBcfZip(Path.Combine(m_root, "none.bcf"), null);
            Assert.True(missing.HasError);
            Assert.Empty(missing.Result.Topics);

            // A valid zip with no BCF entries must be refused.
            string notBcf = WriteZip("other.zip", new Dictionary<string, string> { ["readme.txt"] = "hello" });
            Assert.True(m_handler.GetProjectFromBcfZip(notBcf, null).HasError);
            // At this point the test folder holds only other.zip, so it is not a BCF folder and
            // the read must fail.
            Assert.True(new XmlHandler().GetProject(m_root, null).HasError);
            Assert.True(m_handler.GetExtensions(Path.Combine(m_root, "none.xml")).HasError);
        }

        /// <summary>
        /// A zip in the test folder holding each text under its entry name.
        /// </summary>
        private string WriteZip(string name, IDictionary<string, string> files)
        {
            string path = Path.Combine(m_root, name);
            using (var zip = ZipFile.Create(path))
            {
                // SharpZipLib only queues Add calls between BeginUpdate and CommitUpdate;
                // CommitUpdate writes the entries into the file.
                zip.BeginUpdate();
                foreach (var file in files)
                    zip.Add(new StringSource(file.Value), file.Key);
                zip.CommitUpdate();
            }
            return path;
        }

        /// <summary>
        /// Gives SharpZipLib an entry's content; every GetSource call returns a new stream over the
        /// UTF-8 bytes.
        /// </summary>
        private class StringSource : IStaticDataSource
        {
            private readonly string m_text;
            public StringSource(string text) => m_text = text;
            public Stream GetSource() => new MemoryStream(System.Text.Encoding.UTF8.GetBytes(m_text));
        }

        /// <summary>
        /// The Topic element is left open so each version can close it where its format puts it:
        /// 2.1 closes it before the comments and viewpoints, and 3.0 nests them inside it.
        /// </summary>
        private const string HandMadeTopic = "<Topic Guid=\"50000000-0000-0000-0000-000000000001\" TopicType=\"Issue\" TopicStatus=\"Open\"><Title>Hand made</Title>"
            + "<CreationDate>2026-01-01T00:00:00Z</CreationDate><CreationAuthor>ana@example.com</CreationAuthor>";
        /// <summary>
        /// The comment points to viewpoint 52000000-0000-0000-0000-000000000001, which the test
        /// expects as the comment's ViewPointId.
        /// </summary>
        private const string HandMadeComment = "<Comment Guid=\"51000000-0000-0000-0000-000000000001\"><Date>2026-01-02T00:00:00Z</Date>"
            + "<Author>ben@example.com</Author><Comment>Look</Comment><Viewpoint Guid=\"52000000-0000-0000-0000-000000000001\"/></Comment>";
        /// <summary>
        /// The PerspectiveCamera element is left open so the 3.0 file can add AspectRatio before
        /// closing it.
        /// </summary>
        private const string HandMadeCamera = "<PerspectiveCamera><CameraViewPoint><X>1</X><Y>2</Y><Z>3</Z></CameraViewPoint>"
            + "<CameraDirection><X>0</X><Y>1</Y><Z>0</Z></CameraDirection><CameraUpVector><X>0</X><Y>0</Y><Z>1</Z></CameraUpVector><FieldOfView>60</FieldOfView>";

        /// <summary>
        /// Archives laid out by hand as the public BCF-XML format of each version has them: a
        /// topic with a comment on a viewpoint, a perspective camera (3.0 with AspectRatio 1.6),
        /// 2.1 components selected and visible, and a 3.0 project document.
        /// </summary>
        [Theory]
        [InlineData("2.1")]
        [InlineData("3.0")]
        public void HandMadeArchivesReadAsTheirVersionHasThem(string version)
        {
            string topicFolder = "50000000-0000-0000-0000-000000000001/";
            // 2.1 lists each viewpoint as a Viewpoints element with a Guid and holds components
            // under Selection and Visibility exceptions; 3.0 wraps ViewPoint elements in
            // Viewpoints and adds documents.xml with its file under Documents.
            var files = version == "2.1"
                ? new Dictionary<string, string>
                {
                    ["bcf.version"] = "<Version VersionId=\"2.1\"><DetailedVersion>2.1</DetailedVersion></Version>",
                    [topicFolder + "markup.bcf"] = "<Markup>" + HandMadeTopic + "</Topic>" + HandMadeComment
                        + "<Viewpoints Guid=\"52000000-0000-0000-0000-000000000001\"><Viewpoint>viewpoint.bcfv</Viewpoint></Viewpoints></Markup>",
                    [topicFolder + "viewpoint.bcfv"] = "<VisualizationInfo Guid=\"52000000-0000-0000-0000-000000000001\"><Components><Selection>"
                        + "<Component IfcGuid=\"0abcdefghijklmnopqrstu\"><OriginatingSystem>CAD</OriginatingSystem><AuthoringToolId>7</AuthoringToolId></Component>"
                        + "</Selection><Visibility DefaultVisibility=\"false\"><Exceptions><Component IfcGuid=\"1abcdefghijklmnopqrstu\"/></Exceptions></Visibility>"
                        + "</Components>" + HandMadeCamera + "</PerspectiveCamera></VisualizationInfo>"
                }
                : new Dictionary<string, string>
                {
                    ["bcf.version"] = "<Version VersionId=\"3.0\"/>",
                    [topicFolder + "markup.bcf"] = "<Markup>" + HandMadeTopic + "<Comments>" + HandMadeComment + "</Comments><Viewpoints>"
                        + "<ViewPoint Guid=\"52000000-0000-0000-0000-000000000001\"><Viewpoint>viewpoint.bcfv</Viewpoint></ViewPoint></Viewpoints></Topic></Markup>",
                    [topicFolder + "viewpoint.bcfv"] = "<VisualizationInfo Guid=\"52000000-0000-0000-0000-000000000001\">" + HandMadeCamera
                        + "<AspectRatio>1.6</AspectRatio></PerspectiveCamera></VisualizationInfo>",
                    ["documents.xml"] = "<DocumentInfo><Documents><Document Guid=\"53000000-0000-0000-0000-000000000001\"><Filename>plan.txt</Filename></Document></Documents></DocumentInfo>",
                    ["Documents/plan.txt"] = "plan"
                };
            string archive = WriteZip("hand" + version + ".bcf", files);

            string document;
            // A handler of its own, so the test can check what its disposal does to the extracted
            // document.
            using (var handler = new BcfZipHandler())
            {
                var read = handler.GetProjectFromBcfZip(archive, null);
                Assert.False(read.HasError, string.Join("; ", read.Error.Select(e => e.Message)));
                var topic = Assert.Single(read.Result.Topics);
                Assert.Equal("52000000-0000-0000-0000-000000000001", topic.Comments.Single().ViewPointId);
                var viewPoint = Assert.Single(topic.ViewPoints);
                Assert.Equal(60, viewPoint.PerspectiveCamera.FieldOfView);
                if (version == "2.1")
                {
                    // The selected component and the visibility exception both have to appear in
                    // SelectedComponents, in that order.
                    Assert.Equal(new[] { "0abcdefghijklmnopqrstu", "1abcdefghijklmnopqrstu" }, viewPoint.SelectedComponents.Select(c => c.IfcGuid));
                    Assert.Equal("CAD", viewPoint.SelectedComponents[0].OriginatingSystem);
                    Assert.Equal("7", viewPoint.SelectedComponents[0].AuthoringToolId);
                    // Leaving here ends the 2.1 case inside the using block; it also keeps
                    // document from being read at the end without a value, since only the 3.0 path
                    // sets it.
                    return;
                }
                Assert.Equal(1.6, viewPoint.PerspectiveCamera.AspectRatio);
                // While the handler is alive, FQFileName points to an extracted file that can be
                // read.
                document = Assert.Single(read.Result.Documents).FQFileName;
                Assert.Equal("plan", File.ReadAllText(document));
            }
            // After the handler is disposed, the extracted document must be gone.
            Assert.False(File.Exists(document));
        }

        [Theory]
        [InlineData("2.1")]
        [InlineData("3.0")]
        public void UnzippedFolderReadsThroughXmlHandlerAsReadOnly(string version)
        {
            string archive = AddArchive(version).Result.Source;
            string folder = Path.Combine(m_root, "unzipped");
            // Extracts the archive written by AddArchive into a plain folder, so XmlHandler reads
            // the same layout without a zip.
            new FastZip().ExtractZip(archive, folder, null);

            var read = new XmlHandler().GetProject(folder, null);
            Assert.False(read.HasError, string.Join("; ", read.Error.Select(e => e.Message)));
            // A project read from a folder is marked read-only, yet it must hold the same values
            // as the archive.
            Assert.True(read.Result.IsReadOnly);
            AssertProject(read.Result, version);
            Assert.Equal(new[] { "Clash", "Issue" }, new XmlHandler().GetExtensions(folder).Result.TopicTypes);
        }
    }
}
