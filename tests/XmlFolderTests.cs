/*
 * Writes a BCF project folder with XmlHandler.AddProject, reads it back with GetProject and
 * rewrites it with UpdateProject. The project is built as DTOs: one topic whose comment points at
 * a viewpoint with a snapshot, an orthogonal camera and a selected component, plus topic type and
 * status extensions. Handler calls return a result carrying Result, HasError and an Error list,
 * and the test checks messages there, not exceptions. The handler that added the project is the
 * one reused for the successful update, while fresh handlers do the reading and one of the refused
 * updates. Each instance works in its own temporary folder, deleted in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using weldavik.format.external.bcf.protocol.xml.dto;
using weldavik.format.external.bcf.protocol.xml.Handler;
using weldavik.format.external.bcf.protocol.xml.messaging;
using Xunit;

namespace BcfLibrary.Tests
{
    public class XmlFolderTests : IDisposable
    {
        private readonly string m_root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "bcf-folder-" + Guid.NewGuid())).FullName;

        public void Dispose() => Directory.Delete(m_root, true);

        /// <summary>
        /// Builds a topic with the given id and title, fixed status, type, dates and label, and
        /// empty comment and viewpoint lists for callers to add to.
        /// </summary>
        private static TopicDTO Topic(string id, string title) => new TopicDTO
        {
            Id = id, Title = title, Status = "Open", Type = "Issue", CreationAuthor = "ana@example.com",
            CreationDate = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc), DueDate = new DateTime(2026, 3, 1, 0, 0, 0, DateTimeKind.Utc),
            Labels = new List<string> { "MEP" }, Comments = new List<CommentDTO>(), ViewPoints = new List<ViewPointDTO>()
        };

        [Fact]
        public void AddProjectWritesAFolderThatUpdateProjectRewritesAndOtherProjectsAreRefused()
        {
            var topic = Topic("40000000-0000-0000-0000-000000000001", "Duct clash");
            // The comment's ViewPointId matches the viewpoint added next, and the reload is
            // checked to keep that link.
            topic.Comments.Add(new CommentDTO
            {
                Id = "41000000-0000-0000-0000-000000000001", Comment = "Move the duct", CreationAuthor = "ben@example.com",
                CreationDate = new DateTime(2026, 1, 3), ViewPointId = "42000000-0000-0000-0000-000000000001"
            });
            // The snapshot bytes are compared byte for byte after reading.
            topic.ViewPoints.Add(new ViewPointDTO
            {
                Id = "42000000-0000-0000-0000-000000000001",
                Snapshot = new byte[] { 0x89, 0x50, 0x4E, 0x47, 9 },
                OrthogonalCamera = new OrthogonalCameraDTO
                {
                    CameraViewPoint = new PointDTO { X = 1, Y = 2, Z = 3 }, CameraDirection = new VectorDTO { X = 1 },
                    CameraUpVector = new VectorDTO { Z = 1 }, ViewToWorldScale = 20, AspectRatio = 1.25
                },
                SelectedComponents = new List<ComponentDTO> { new ComponentDTO { IfcGuid = "2abcdefghijklmnopqrstu", OriginatingSystem = "CAD" } }
            });
            // Source starts as the parent folder; AddProject creates a subfolder named after the
            // project and sets Source to it with a trailing separator, as checked below.
            var project = new ProjectDTO
            {
                Name = "Plant", Source = m_root, Topics = new List<TopicDTO> { topic },
                Extensions = new ProjectExtensionsDTO { TopicTypes = new List<string> { "Issue", "Request" }, TopicStatuses = new List<string> { "Open" } }
            };
            var handler = new XmlHandler();
            var added = handler.AddProject(project, null, m_root, null);
            // The error messages are joined into the assertion text so a failure shows them.
            Assert.False(added.HasError, string.Join("; ", added.Error.Select(e => e.Message)));
            // The same DTO instance is returned, updated in place.
            Assert.Same(project, added.Result);
            string folder = Path.Combine(m_root, "Plant") + Path.DirectorySeparatorChar;
            Assert.Equal(folder, project.Source);

            var read = new XmlHandler().GetProject(folder, null).Result;
            Assert.Equal(project.Id, read.Id);
            Assert.Equal("Plant", read.Name);
            Assert.Equal(new[] { "Issue", "Request" }, read.Extensions.TopicTypes);
            var topicBack = Assert.Single(read.Topics);
            Assert.Equal("Duct clash", topicBack.Title);
            // DueDate is nullable on read; the null-conditional keeps a missing date as null, so
            // the assertion fails instead of throwing.
            Assert.Equal(topic.DueDate, topicBack.DueDate?.ToUniversalTime());
            Assert.Equal(new[] { "MEP" }, topicBack.Labels);
            Assert.Equal("Move the duct", topicBack.Comments.Single().Comment);
            Assert.Equal("42000000-0000-0000-0000-000000000001", topicBack.Comments.Single().ViewPointId);
            var viewPoint = topicBack.ViewPoints.Single();
            Assert.Equal(topic.ViewPoints[0].Snapshot, viewPoint.Snapshot);
            Assert.Equal(20, viewPoint.OrthogonalCamera.ViewToWorldScale);
            Assert.Equal(3, viewPoint.OrthogonalCamera.CameraViewPoint.Z);
            Assert.Equal("2abcdefghijklmnopqrstu", viewPoint.SelectedComponents.Single().IfcGuid);
            // A 2.1 folder: viewpoint files without AspectRatio, with Visibility; the extensions as an XML schema.
            string viewPointFile = File.ReadAllText(Path.Combine(folder, topic.Id, viewPoint.Id + ".bcfv"));
            Assert.DoesNotContain("AspectRatio", viewPointFile);
            Assert.Contains("<Visibility DefaultVisibility=\"false\">", viewPointFile);
            Assert.Equal("schema", System.Xml.Linq.XDocument.Load(Path.Combine(folder, "extensions.xml")).Root.Name.LocalName);
            // The statuses still read back even though the extensions file is written as a schema.
            Assert.Equal(new[] { "Open" }, read.Extensions.TopicStatuses);

            topic.Title = "Duct clash moved";
            project.Topics.Add(Topic("40000000-0000-0000-0000-000000000002", "Second"));
            // No folder is passed; the update goes to the Source set by AddProject, and the reload
            // lists the renamed topic and the new one in that order.
            var updated = handler.UpdateProject(project, null);
            Assert.False(updated.HasError, string.Join("; ", updated.Error.Select(e => e.Message)));
            Assert.Equal(folder, updated.Result.Source);
            Assert.Equal(new[] { "Duct clash moved", "Second" }, new XmlHandler().GetProject(folder, null).Result.Topics.Select(t => t.Title));

            // A project read through a different handler is refused with the read-only message.
            Assert.Equal(XmlHandlerMessages.ExceptionMessages.XML_HANDLER_EXCEPTION_IS_READONLY, handler.UpdateProject(read, null).Error.Single().Message);
            // A new DTO pointing at the same folder, and the original project given to a fresh
            // handler, are both refused as the wrong project, so a matching path alone is not
            // enough.
            Assert.Equal(XmlHandlerMessages.ExceptionMessages.XML_HANDLER_EXCEPTION_WRONG_PROJECT,
                handler.UpdateProject(new ProjectDTO { Name = "Plant", Source = folder }, null).Error.Single().Message);
            Assert.Equal(XmlHandlerMessages.ExceptionMessages.XML_HANDLER_EXCEPTION_WRONG_PROJECT, new XmlHandler().UpdateProject(project, null).Error.Single().Message);

            // A write step that fails, here for a topic without an id, is returned as an error.
            var failed = new XmlHandler().AddProject(new ProjectDTO { Name = "Broken", Source = m_root, Topics = new List<TopicDTO> { new TopicDTO() } }, null, m_root, null);
            // The error message begins with the project name followed by a space.
            Assert.StartsWith("Broken ", failed.Error.Single().Message);
        }
    }
}
