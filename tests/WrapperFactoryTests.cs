/*
 * Round-trips BCF project, markup and visualization info files through WrapperFactory for versions
 * 2.1 and 3.0. Objects are built with the factory's Create methods, written with its Save methods
 * and read back through the Create overloads that take a path, then compared field by field. Each
 * test instance works in its own temporary folder, which Dispose deletes with its contents. Two
 * internal static helpers build the comment list and the camera-with-components visualization
 * info. A final test shows that a factory set to 3.0 throws InvalidCastException when given
 * wrappers made by a 2.1 factory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper;
using weldavik.format.external.bcf.protocol.xml.dto;
using Xunit;

namespace BcfLibrary.Tests
{
    public class WrapperFactoryTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test writes into its own folder named
        /// with a new GUID.
        /// </summary>
        private readonly string m_root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "bcf-schema-" + Guid.NewGuid())).FullName;

        public void Dispose() => Directory.Delete(m_root, true);

        /// <summary>
        /// Comments "First" and "Second" by ben@example.com.
        /// </summary>
        internal static List<ICommentWrapper> TwoComments(WrapperFactory factory)
        {
            var comments = new List<ICommentWrapper>();
            foreach (var text in new[] { "First", "Second" })
            {
                // Created through the factory so each wrapper has the factory's version, which
                // CreateMarkup requires, as the last test shows.
                var comment = factory.CreateComment();
                comment.Comment1 = text;
                comment.Author = "ben@example.com";
                comment.Date = new DateTime(2026, 1, 3, 0, 0, 0, DateTimeKind.Utc);
                comments.Add(comment);
            }
            return comments;
        }

        /// <summary>
        /// A perspective camera at (1, 2, 3) looking along Y with Z up, and two components.
        /// </summary>
        internal static IVisualizationInfoWrapper PerspectiveVisualizationInfo(WrapperFactory factory, string guid)
        {
            var visInfo = factory.CreateVisualizationInfos(false);
            visInfo.Guid = guid;
            var camera = factory.CreatePerspectiveCamera();
            camera.ViewPoint = new PointDTO { X = 1, Y = 2, Z = 3 };
            camera.Direction = new VectorDTO { X = 0, Y = 1, Z = 0 };
            camera.UpVector = new VectorDTO { X = 0, Y = 0, Z = 1 };
            camera.FieldOfView = 60;
            camera.AspectRatio = 1.5;
            visInfo.PerspectiveCamera = camera;
            var components = new List<IComponentWrapper>();
            // The two IFC GUIDs differ only in their first character, which also becomes the
            // AuthoringToolId suffix; the second gives "tool-1", checked after reading.
            foreach (var ifcGuid in new[] { "0abcdefghijklmnopqrstu", "1abcdefghijklmnopqrstu" })
            {
                var component = factory.CreateComponent();
                component.IfcGuid = ifcGuid;
                component.AuthoringToolId = "tool-" + ifcGuid[0];
                components.Add(component);
            }
            visInfo.Components = components;
            return visInfo;
        }

        [Theory]
        [InlineData("2.1")]
        [InlineData("3.0")]
        public void ProjectMarkupAndVisualizationInfoLoadBackWithTheirValues(string version)
        {
            // Version decides the schema for every Create and Save call on this factory, so it is
            // set before any of them.
            var factory = new WrapperFactory { Version = version };

            var project = factory.CreateProject();
            project.Guid = "5e5e5e5e-0000-0000-0000-000000000001";
            project.Name = "Tower";
            var projectPath = Path.Combine(m_root, "project.bcfp");
            // SaveProject writes the file, and the path overload of CreateProject reads it back
            // into a new wrapper.
            factory.SaveProject(project, projectPath);
            var projectBack = factory.CreateProject(projectPath);
            Assert.Equal(project.Guid, projectBack.Guid);
            Assert.Equal("Tower", projectBack.Name);

            var topic = factory.CreateTopic(false);
            topic.Guid = "11111111-0000-0000-0000-000000000001";
            topic.Title = "Wall clash";
            topic.TopicStatus = "Open";
            topic.TopicType = "Issue";
            topic.CreationAuthor = "ana@example.com";
            topic.CreationDate = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            topic.DueDate = new DateTime(2026, 2, 1, 0, 0, 0, DateTimeKind.Utc);
            // The due date is marked as specified; ModifiedDateSpecified is never set, and the
            // reload is expected to leave it false.
            topic.DueDateSpecified = true;
            topic.Labels = new[] { "Structure", "MEP" };
            // The array holds one real reference and a null entry; after reading, exactly one
            // reference is expected.
            topic.DocumentReference = new[] { factory.CreateDocumentReference("22222222-0000-0000-0000-000000000001", "Plan", true, "http://example.com/plan.pdf"), null };
            var comments = TwoComments(factory);
            var viewPoint = factory.CreateViewPoint("33333333-0000-0000-0000-000000000001", false);
            viewPoint.ViewPointPath = "viewpoint.bcfv";
            viewPoint.SnapshotPath = "snapshot.png";
            var markupPath = Path.Combine(m_root, "markup.bcf");
            // The topic, both comments and the single viewpoint are combined into one markup and
            // saved to one file.
            factory.SaveMarkup(factory.CreateMarkup(topic, comments, new List<IViewPointWrapper> { viewPoint }), markupPath);

            var markup = factory.CreateMarkup(markupPath);
            Assert.Equal(topic.Guid, markup.Topic.Guid);
            Assert.Equal("Wall clash", markup.Topic.Title);
            Assert.Equal("Open", markup.Topic.TopicStatus);
            Assert.Equal("Issue", markup.Topic.TopicType);
            Assert.Equal("ana@example.com", markup.Topic.CreationAuthor);
            // Dates are converted with ToUniversalTime on the read side, since they may come back
            // as local time.
            Assert.Equal(topic.CreationDate, markup.Topic.CreationDate.ToUniversalTime());
            Assert.True(markup.Topic.DueDateSpecified);
            Assert.Equal(topic.DueDate, markup.Topic.DueDate.ToUniversalTime());
            Assert.False(markup.Topic.ModifiedDateSpecified);
            Assert.Equal(new[] { "Structure", "MEP" }, markup.Topic.Labels);
            var reference = Assert.Single(markup.Topic.DocumentReference);
            Assert.Equal("Plan", reference.Description);
            Assert.Equal(new[] { "First", "Second" }, markup.Comments.Select(c => c.Comment1));
            // The comment guids are never set in this test, yet they must match, in order, between
            // the saved list and the reloaded one.
            Assert.Equal(comments.Select(c => c.Guid), markup.Comments.Select(c => c.Guid));
            Assert.Equal("ben@example.com", markup.Comments[1].Author);
            var viewPointBack = Assert.Single(markup.ViewPoints);
            Assert.Equal("33333333-0000-0000-0000-000000000001", viewPointBack.Guid);
            Assert.Equal("viewpoint.bcfv", viewPointBack.ViewPointPath);
            Assert.Equal("snapshot.png", viewPointBack.SnapshotPath);

            // The visualization info reuses the viewpoint's guid, and the reloaded file is checked
            // for that guid.
            var visInfo = PerspectiveVisualizationInfo(factory, viewPoint.Guid);
            var visInfoPath = Path.Combine(m_root, "viewpoint.bcfv");
            factory.SaveVisualizationInfo(visInfo, visInfoPath);

            var visInfoBack = factory.CreateVisualizationInfos(visInfoPath);
            Assert.Equal(viewPoint.Guid, visInfoBack.Guid);
            var cameraBack = visInfoBack.PerspectiveCamera;
            // Coordinates are compared as double arrays; the integer literals after the first are
            // promoted to double.
            Assert.Equal(new[] { 1.0, 2, 3 }, new[] { cameraBack.ViewPoint.X, cameraBack.ViewPoint.Y, cameraBack.ViewPoint.Z });
            Assert.Equal(new[] { 0.0, 1, 0 }, new[] { cameraBack.Direction.X, cameraBack.Direction.Y, cameraBack.Direction.Z });
            Assert.Equal(new[] { 0.0, 0, 1 }, new[] { cameraBack.UpVector.X, cameraBack.UpVector.Y, cameraBack.UpVector.Z });
            Assert.Equal(60, cameraBack.FieldOfView);
            Assert.Equal(version == "3.0" ? 1.5 : 0, cameraBack.AspectRatio); // 2.1 cameras have no AspectRatio
            Assert.Equal(new[] { "0abcdefghijklmnopqrstu", "1abcdefghijklmnopqrstu" }, visInfoBack.Components.Select(c => c.IfcGuid));
            Assert.Equal("tool-1", visInfoBack.Components[1].AuthoringToolId);
        }

        [Fact]
        public void WrappersOfOneVersionAreRefusedByTheOtherVersionsFactory()
        {
            var project21 = new WrapperFactory { Version = "2.1" }.CreateProject();
            var factory30 = new WrapperFactory { Version = "3.0" };
            Assert.Throws<InvalidCastException>(() => factory30.SaveProject(project21, Path.Combine(m_root, "project.bcfp")));
            // The topic comes from the 3.0 factory but the comment from a 2.1 factory, and that
            // mismatch alone makes CreateMarkup throw.
            Assert.Throws<InvalidCastException>(() => factory30.CreateMarkup(factory30.CreateTopic(false), new List<ICommentWrapper> { new WrapperFactory { Version = "2.1" }.CreateComment() }, new List<IViewPointWrapper>()));
        }
    }
}
