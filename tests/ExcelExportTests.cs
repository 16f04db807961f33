/*
 * A test that exports a two-topic project with ExcelExporter and opens the workbook with EPPlus to
 * check its layout. The expected layout is the project name in A1, the source in A2, a date in A4,
 * nine headers in row 6, then one row per topic from row 7 and nothing after the last topic. The
 * exporter returns a path relative to the current directory, so the test switches that directory
 * to a new temporary folder and restores it in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using OfficeOpenXml;
using weldavik.format.external.bcf.csharp.export_.dto;
using weldavik.format.external.bcf.csharp.export_.excel;
using Xunit;

namespace BcfLibrary.Tests
{
    public class ExcelExportTests
    {
        [Fact]
        public void ExportWritesHeaderRowsAndOneRowPerTopicWithCommentsAndCameraPositions()
        {
            var project = new ProjectDTO
            {
                Name = "Tower", Source = "Server",
                Topics = new List<TopicDTO>
                {
                    new TopicDTO
                    {
                        // The first topic has two comments and two viewpoints, one orthogonal and
                        // one perspective, so its comment cell and camera cell each hold two
                        // lines; the second topic has neither.
                        Id = "t1", Title = "Wall clash", CreationAuthor = "ana", CreationDate = new DateTime(2026, 1, 2, 3, 4, 5),
                        Status = "Open", Description = "Wall hits duct", AssignedTo = "ben",
                        Comments = new List<CommentDTO> { new CommentDTO { Comment = "First" }, new CommentDTO { Comment = "Second" } },
                        ViewPoints = new List<ViewPointDTO>
                        {
                            new ViewPointDTO { Id = "v1", OrthogonalCamera = new OrthogonalCameraDTO { CameraViewPoint = new PointDTO { X = 1.5, Y = 2, Z = 0 } } },
                            new ViewPointDTO { Id = "v2", PerspectiveCamera = new PerspectiveCameraDTO { CameraViewPoint = new PointDTO { X = 4, Y = 5, Z = 6 } } }
                        }
                    },
                    new TopicDTO
                    {
                        Id = "t2", Title = "Missing door", CreationAuthor = "ben", CreationDate = new DateTime(2026, 2, 3),
                        Status = "Closed", Description = "No door", AssignedTo = "ana",
                        Comments = new List<CommentDTO>(), ViewPoints = new List<ViewPointDTO>()
                    }
                }
            };

            var directory = Path.Combine(Path.GetTempPath(), "bcf-export-" + Guid.NewGuid());
            Directory.CreateDirectory(directory);
            // The current directory belongs to the whole process, so it is saved here and set back
            // in finally even when an assert fails.
            var previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = directory;
            try
            {
                string path;
                // The exporter is disposed before the file is opened again for reading.
                using (var exporter = new ExcelExporter())
                    path = exporter.CreateExportFile(project);
                // The file name is the source, " - " and the project name, under resource/export
                // relative to the temporary current directory.
                Assert.Equal(Path.Combine("resource/export", "Server - Tower.xlsx"), path);

                using (var package = new ExcelPackage(new FileInfo(path)))
                {
                    var sheet = package.Workbook.Worksheets[Configuration.SHEET_NAME];
                    Assert.Equal("Tower", sheet.Cells[1, 1].Value);
                    Assert.Equal("Server", sheet.Cells[2, 1].Value);
                    Assert.True(DateTime.TryParse(sheet.Cells[4, 1].Text, out _), sheet.Cells[4, 1].Text);
                    var headers = new[] { "Title", "Created By", "Created When", "Status", "Description", "Comments", "OverView", "Camera Position", "AssignedTo" };
                    for (var column = 1; column <= 9; column++)
                        Assert.Equal(headers[column - 1], sheet.Cells[6, column].Value);

                    Assert.Equal("Wall clash", sheet.Cells[7, 1].Value);
                    Assert.Equal("ana", sheet.Cells[7, 2].Value);
                    // The cell holds a real DateTime, and its display text uses day, short month
                    // name, year and a 24-hour time, so 2 January 2026 03:04:05 shows as
                    // 02-Jan-2026 03:04:05.
                    Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), sheet.Cells[7, 3].GetValue<DateTime>());
                    Assert.Equal("02-Jan-2026 03:04:05", sheet.Cells[7, 3].Text);
                    Assert.Equal("Open", sheet.Cells[7, 4].Value);
                    Assert.Equal("Wall hits duct", sheet.Cells[7, 5].Value);
                    // All of a topic's comments share one cell, one per line; splitting on both CR
                    // and LF with empty entries removed accepts either kind of line break.
                    Assert.Equal(new[] { "First", "Second" }, ((string)sheet.Cells[7, 6].Value).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                    // One "x, y, z" line per viewpoint, the orthogonal one first. Building 1.5 by
                    // string concatenation formats it with the current culture, so the expected
                    // text follows the machine's decimal separator.
                    Assert.Equal(new[] { 1.5 + ", 2, 0", "4, 5, 6" }, ((string)sheet.Cells[7, 8].Value).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                    Assert.Equal("ben", sheet.Cells[7, 9].Value);

                    Assert.Equal("Missing door", sheet.Cells[8, 1].Value);
                    Assert.Equal("Closed", sheet.Cells[8, 4].Value);
                    Assert.Equal("ana", sheet.Cells[8, 9].Value);
                    // Row 9 is empty, so exactly one row was written per topic.
                    Assert.Null(sheet.Cells[9, 1].Value);
                }
                // Directory.GetFiles throws if the folder is missing, so this checks both that the
                // export leaves a Server folder under resource/export and that it holds no files.
                Assert.Empty(Directory.GetFiles(Path.Combine("resource/export", "Server")));
            }
            finally
            {
                Environment.CurrentDirectory = previous;
                Directory.Delete(directory, true);
            }
        }
    }
}
