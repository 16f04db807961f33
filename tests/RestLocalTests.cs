/*
 * Tests for the REST side's local pieces. CameraJsonTests sends cameras through each ICameraParser
 * to JSON and back, checks the key names and the refusal of null input, and checks that JsonHelper
 * drops empty tokens and reads lists and dates. LocalSaveTests saves a topic, two comments and a
 * viewpoint as JSON files with LocalSaveHandler under a temporary folder, loads them back, then
 * removes them one at a time while checking the files on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using weldavik.format.external.bcf.csharp.Rest.Interfaces.Parser;
using weldavik.format.external.bcf.csharp.Rest.LocalSave;
using weldavik.format.external.bcf.csharp.Rest.Parser;
using weldavik.format.external.bcf.csharp.Rest.Parser.v21;
using weldavik.format.external.bcf.csharp.Rest.Parser.v30;
using weldavik.format.external.bcf.protocol.rest.dto;
using weldavik.format.external.bcf.protocol.utils;
using Xunit;

namespace BcfLibrary.Tests
{
    public class CameraJsonTests
    {
        /// <summary>
        /// Each row gives a parser and the version it is tested with; the version-neutral
        /// CameraParser runs as 2.1.
        /// </summary>
        public static IEnumerable<object[]> Parsers()
        {
            yield return new object[] { new CameraParser(), "2.1" };
            yield return new object[] { new CameraParser21(), "2.1" };
            yield return new object[] { new CameraParser30(), "3.0" };
        }

        private static PointDTO Point(double x, double y, double z) => new PointDTO { X = x, Y = y, Z = z };
        private static VectorDTO Vector(double x, double y, double z) => new VectorDTO { X = x, Y = y, Z = z };

        /// <summary>
        /// Compares the three coordinates as one array, so a failure shows all of them at once.
        /// </summary>
        private static void AssertSame(PointDTO expected, PointDTO actual) =>
            Assert.Equal(new[] { expected.X, expected.Y, expected.Z }, new[] { actual.X, actual.Y, actual.Z });

        private static void AssertSame(VectorDTO expected, VectorDTO actual) =>
            Assert.Equal(new[] { expected.X, expected.Y, expected.Z }, new[] { actual.X, actual.Y, actual.Z });

        [Theory]
        [MemberData(nameof(Parsers))]
        public void CamerasGoToJsonAndBackWithTheSameValues(ICameraParser parser, string version)
        {
            // AspectRatio is set only for 3.0 and stays null for 2.1, and it must come back equal
            // in both cases.
            var ortho = new OrthogonalCameraDTO(version)
            {
                CameraViewPoint = Point(1, 2, 3), CameraDirection = Vector(0, 1, 0),
                CameraUpVector = Vector(0, 0, 1), ViewToWorldScale = 12.5, AspectRatio = version == "3.0" ? 1.5 : (double?)null
            };
            // The orthogonal JSON is turned into text and parsed again, so the parser must read a
            // freshly parsed token; the perspective camera below passes the token straight back.
            var orthoBack = parser.JsonToDTOOrthogonalCamera(JToken.Parse(parser.OrthogonalCameraDTOToJson(ortho, version).ToString()), version);
            AssertSame(ortho.CameraViewPoint, orthoBack.CameraViewPoint);
            AssertSame(ortho.CameraDirection, orthoBack.CameraDirection);
            AssertSame(ortho.CameraUpVector, orthoBack.CameraUpVector);
            Assert.Equal(12.5, orthoBack.ViewToWorldScale);
            Assert.Equal(ortho.AspectRatio, orthoBack.AspectRatio);
            // The version passed to the read becomes the camera's BcfVersion.
            Assert.Equal(version, orthoBack.BcfVersion);

            var persp = new PerspectiveCameraDTO(version)
            {
                CameraViewPoint = Point(-4, 5.5, 6), CameraDirection = Vector(1, 0, 0),
                CameraUpVector = Vector(0, 0, 1), FieldOfView = 60, AspectRatio = 2
            };
            var perspBack = parser.JsonToDTOPerspectiveCamera(parser.PerspectiveCameraDTOToJson(persp, version), version);
            AssertSame(persp.CameraViewPoint, perspBack.CameraViewPoint);
            AssertSame(persp.CameraDirection, perspBack.CameraDirection);
            AssertSame(persp.CameraUpVector, perspBack.CameraUpVector);
            Assert.Equal(60, perspBack.FieldOfView);
            Assert.Equal(2, perspBack.AspectRatio);
        }

        [Fact]
        public void CameraParserWritesTheBcfApiKeysAndRefusesNullCamerasAndPoints()
        {
            var parser = new CameraParser();
            var json = parser.OrthogonalCameraDTOToJson(new OrthogonalCameraDTO("2.1")
            {
                CameraViewPoint = Point(1, 2, 3), CameraDirection = Vector(0, 1, 0), CameraUpVector = Vector(0, 0, 1)
            }, "2.1");
            // aspect_ratio is among the keys even though this camera sets no AspectRatio;
            // comparing the sequence also fixes the order of the keys.
            Assert.Equal(new[] { "aspect_ratio", "camera_up_vector", "camera_direction", "camera_view_point", "view_to_world_scale" },
                ((JObject)json).Properties().Select(p => p.Name));
            // Points are written as objects with lowercase x, y and z keys.
            Assert.Equal(3.0, json["camera_view_point"]["z"].ToObject<double>());

            // A 2.1 camera has no aspect_ratio; it reads as null, and its own output reads back.
            var camera21 = parser.JsonToDTOPerspectiveCamera(JToken.Parse("{\"camera_view_point\":{\"x\":1,\"y\":2,\"z\":3}," +
                "\"camera_direction\":{\"x\":1,\"y\":0,\"z\":0},\"camera_up_vector\":{\"x\":0,\"y\":0,\"z\":1},\"field_of_view\":60}"), "2.1");
            Assert.Null(camera21.AspectRatio);
            Assert.Null(parser.JsonToDTOPerspectiveCamera(parser.PerspectiveCameraDTOToJson(camera21, "2.1"), "2.1").AspectRatio);
            // The orthogonal JSON written above, with no aspect ratio set, also reads back as
            // null.
            Assert.Null(parser.JsonToDTOOrthogonalCamera(json, "2.1").AspectRatio);

            Assert.Throws<ArgumentNullException>(() => parser.OrthogonalCameraDTOToJson(null, "2.1"));
            Assert.Throws<ArgumentNullException>(() => parser.PerspectiveCameraDTOToJson(null, "2.1"));
            Assert.Throws<ArgumentNullException>(() => parser.JsonToDTOOrthogonalCamera(null, "2.1"));
            Assert.Throws<ArgumentNullException>(() => parser.JsonToDTOPerspectiveCamera(null, "2.1"));
            // A camera whose points were never set is refused with the same exception as a null
            // camera.
            Assert.Throws<ArgumentNullException>(() => parser.PerspectiveCameraDTOToJson(new PerspectiveCameraDTO("2.1"), "2.1"));
            Assert.Throws<ArgumentNullException>(() => new PointParser().DTOToJson(null));
            Assert.Throws<ArgumentNullException>(() => new VectorParser().JsonToDTO(null));
        }

        [Fact]
        public void JsonHelperSkipsEmptyTokensAndReadsListsAndDates()
        {
            // AddIfNotNull drops null, an empty array and an empty object but keeps an empty
            // string, and it keeps a text that is not a date; the expected names also show that
            // properties stay in insertion order.
            var json = new JObject();
            JsonHelper.AddIfNotNull(json, "none", null);
            JsonHelper.AddIfNotNull(json, "emptyArray", JsonHelper.ListToJArray(new List<string>()));
            JsonHelper.AddIfNotNull(json, "emptyObject", new JObject());
            JsonHelper.AddIfNotNull(json, "emptyText", "");
            JsonHelper.AddIfNotNull(json, "labels", JsonHelper.ListToJArray(new List<string> { "a", "b" }));
            JsonHelper.AddIfNotNull(json, "date", "2026-03-04T05:06:07");
            JsonHelper.AddIfNotNull(json, "bad", "not a date");
            Assert.Equal(new[] { "emptyText", "labels", "date", "bad" }, json.Properties().Select(p => p.Name));

            Assert.Equal(new[] { "a", "b" }, JsonHelper.JTokenToList(json["labels"]));
            // A null token gives an empty list, not null.
            Assert.Empty(JsonHelper.JTokenToList(null));
            Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7), JsonHelper.GetDateTimeOrNull(json, "date"));
            // A value that does not parse as a date gives null, as does a missing key.
            Assert.Null(JsonHelper.GetDateTimeOrNull(json, "bad"));
            Assert.Null(JsonHelper.GetDateTimeOrNull(json, "missing"));
        }
    }

    public class LocalSaveTests : IDisposable
    {
        /// <summary>
        /// The folder is not created here, so Dispose checks that it exists before deleting it;
        /// Directory.Delete throws on a missing folder.
        /// </summary>
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "bcf-local-" + Guid.NewGuid());

        public void Dispose()
        {
            if (Directory.Exists(m_root))
                Directory.Delete(m_root, true);
        }

        [Fact]
        public void TopicCommentsAndViewPointLoadBackAndAreRemovedOneByOne()
        {
            var handler = new LocalSaveHandler();
            var project = new ProjectDTO("2.1", "p1", "Project", null, null) { LocalResourceFolderPath = m_root };
            // Before anything is saved the project folder does not exist, and LoadTopics gives
            // null rather than an empty list.
            Assert.Null(handler.LoadTopics(project));

            var topicFolder = Path.Combine(m_root, "topic-1");
            var topic = new TopicDTO("2.1")
            {
                Id = "topic-1", Title = "Wall clash", Status = "Open", Labels = new List<string> { "Structure" },
                CreationDate = new DateTime(2026, 1, 2, 3, 4, 5), DueDate = new DateTime(2026, 2, 1), LocalResourceFolderPath = topicFolder
            };
            // Saving the topic creates its folder and writes local.json in it, as the file checks
            // below show.
            handler.SaveTopic(topic);
            // A subfolder with no topic file, which LoadTopics must skip for Assert.Single to
            // pass.
            Directory.CreateDirectory(Path.Combine(m_root, "not-a-topic"));

            // Comments and viewpoints share the topic's folder with the topic file.
            foreach (var id in new[] { "c1", "c2" })
                handler.SaveComment(new CommentDTO("2.1") { Id = id, Comment = "text " + id, CreationAuthor = "ana", LocalResourceFolderPath = topicFolder });

            // The viewpoint is saved as 3.0 under a 2.1 topic; loading it through a 3.0 topic
            // gives BcfVersion 3.0.
            handler.SaveViewPoint(new ViewPointDTO("3.0")
            {
                Id = "v1", LocalResourceFolderPath = topicFolder,
                PerspectiveCamera = new PerspectiveCameraDTO("3.0") { FieldOfView = 45, CameraViewPoint = new PointDTO { X = 7 } },
                Components = new List<ComponentDTO> { new ComponentDTO { IfcGuid = "0abc" } }
            });

            var topicBack = Assert.Single(handler.LoadTopics(project));
            Assert.Equal("Wall clash", topicBack.Title);
            Assert.Equal("Open", topicBack.Status);
            Assert.Equal(new[] { "Structure" }, topicBack.Labels);
            Assert.Equal(topic.CreationDate, topicBack.CreationDate);
            Assert.Equal(topic.DueDate, topicBack.DueDate);
            Assert.Equal("2.1", topicBack.BcfVersion);

            // Sorting by Id makes the check independent of the order in which the folder lists its
            // files.
            var comments = handler.LoadComments(new TopicDTO("2.1") { LocalResourceFolderPath = topicFolder }).OrderBy(c => c.Id).ToList();
            Assert.Equal(new[] { "text c1", "text c2" }, comments.Select(c => c.Comment));
            Assert.Equal("ana", comments[0].CreationAuthor);

            var viewPointBack = Assert.Single(handler.LoadViewPoints(new TopicDTO("3.0") { LocalResourceFolderPath = topicFolder }));
            Assert.Equal("3.0", viewPointBack.BcfVersion);
            Assert.Equal(45, viewPointBack.PerspectiveCamera.FieldOfView);
            Assert.Equal(7, viewPointBack.PerspectiveCamera.CameraViewPoint.X);
            Assert.Equal("0abc", viewPointBack.Components.Single().IfcGuid);
            // A topic folder that does not exist gives null for both comments and viewpoints, not
            // an empty list.
            Assert.Null(handler.LoadComments(new TopicDTO("2.1") { LocalResourceFolderPath = Path.Combine(m_root, "missing") }));
            Assert.Null(handler.LoadViewPoints(new TopicDTO("2.1") { LocalResourceFolderPath = Path.Combine(m_root, "missing") }));

            handler.RemoveComment(comments[0]);
            // Each comment or viewpoint file is named by its Id followed by local.json, next to
            // the topic's own local.json; removing c1 deletes only c1local.json.
            Assert.Equal(new[] { "c2local.json", "local.json", "v1local.json" }, Directory.GetFiles(topicFolder).Select(Path.GetFileName).OrderBy(f => f));
            handler.RemoveViewPoint(viewPointBack);
            Assert.Equal(new[] { "c2local.json", "local.json" }, Directory.GetFiles(topicFolder).Select(Path.GetFileName).OrderBy(f => f));
            // Removing the topic deletes its whole folder; LoadTopics then gives an empty list
            // rather than null, since the project folder still exists and holds only the skipped
            // subfolder.
            handler.RemoveTopic(topicBack);
            Assert.False(Directory.Exists(topicFolder));
            Assert.Empty(handler.LoadTopics(project));
        }
    }
}
