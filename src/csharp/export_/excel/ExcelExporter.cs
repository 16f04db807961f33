/*
 * Writes a project's topics to a one-sheet Excel workbook with EPPlus and stores each viewpoint
 * snapshot beside it as a PNG. CreateExportFile creates the output folders. It then writes the
 * project header rows, the topic header row and one row per topic, and saves the package. For each topic row, the comments are joined into one cell, and
 * each snapshot is re-encoded to PNG through WPF imaging and placed as a picture in the snapshot
 * column. Camera positions are listed as text. Column widths come from the longest text per column
 * and are computed before any topic row is filled.
 */
namespace weldavik.format.external.bcf.csharp.export_.excel
{
    #region usings
    using System.IO;
    using OfficeOpenXml;
    using OfficeOpenXml.Style;
    using System.Collections.Generic;
    using System;
    using System.Windows.Media.Imaging;
    using weldavik.format.external.bcf.csharp.export_.dto;
    #endregion usings

    /// <summary>
    /// Exports Topics and Comments to Excel sheet file
    /// </summary>
    public sealed class ExcelExporter : IDisposable
    {
        /// <summary>
        /// Pixel size given to each placed snapshot. The width also fixes the snapshot column width
        /// (384 / 8 = 48). The height matches the 216-point row height at 96 DPI (288 × 72 / 96 =
        /// 216).
        /// </summary>
        private const int OUTPUT_IMAGE_WIDTH = 384;
        private const int OUTPUT_IMAGE_HEIGHT = 288;

        /// <summary>
        /// Day, abbreviated month and year, followed by hours, minutes and seconds.
        /// </summary>
        private const string DATE_FORMAT = @"dd-MMM-yyyy hh:mm:ss";

        /// <summary>
        /// Creates export Excel File with Topics and Snapshots
        /// Returns the output file name
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        public string CreateExportFile(ProjectDTO project)
        {
            // Output will be saved as resource/export directory for the project BCF
            var currentDirectory = "resource/export";

            // The relative path resolves against the process's current directory. CreateDirectory
            // does nothing if the folder already exists.
            Directory.CreateDirectory(currentDirectory);
            var excelFile = Configuration.GetWorkBookFileName(project);
            // Example: Source "Server" and Name "Tower" give resource/export combined with "Server
            // - Tower.xlsx".
            var pathToSave = Path.Combine(currentDirectory, excelFile); // Full path

            // Snapshot PNGs go into a subfolder named after the project source.
            var imageDirectory = Path.Combine(currentDirectory, project.Source);
            Directory.CreateDirectory(imageDirectory);

            // The workbook exists only in memory until SaveAs writes it. The using block releases
            // the package after the path is returned.
            using (var excelPackage = new ExcelPackage())
            {
                var worksheet = excelPackage.Workbook.Worksheets.Add(Configuration.SHEET_NAME);

                EXCELHEADERDATA(worksheet, project);

                // Writes the header row and all topic rows and places the pictures. The PNG files
                // are written into imageDirectory along the way.
                TOPICHEADERS(worksheet, project, imageDirectory);
                // The returned path is relative, the same as pathToSave.
                excelPackage.SaveAs(new FileInfo(pathToSave));
                return pathToSave;
            }
        }

        /// <summary>
        /// Handles the headline of the excel
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="project"></param>
        private static void EXCELHEADERDATA(ExcelWorksheet worksheet, ProjectDTO project)
        {
            // Project Name
            var nameCell = worksheet.Cells[Configuration.ROW_PROJECT_NAME, Configuration.TOPIC_FIRST_COLUMN];
            // Project name and source fill column 1 of rows 1 and 2. Only the name is bold.
            nameCell.Value = project.Name;
            nameCell.Style.Font.Bold = true;

            // Project Source
            var sourceCell = worksheet.Cells[Configuration.ROW_PROJECT_SOURCE, Configuration.TOPIC_FIRST_COLUMN];
            sourceCell.Value = project.Source;

            // Creation Date
            var creationDateCell = worksheet.Cells[Configuration.ROW_EXCEL_CREATION_DATE, Configuration.TOPIC_FIRST_COLUMN];
            // Stores the local time of the export as the cell value in row 4, column 1.
            creationDateCell.Value = DateTime.Now;

            // Creation Date Format
            using (var excelRange = worksheet.Cells[Configuration.ROW_EXCEL_CREATION_DATE, Configuration.TOPIC_FIRST_COLUMN]) // Format for Date
            {
                // Shown like the topics' creation times. Fits column 1 to this cell. TOPICHEADERS
                // runs later and sets every column width again, so its width for column 1 replaces
                // this one.
                excelRange.Style.Numberformat.Format = DATE_FORMAT;
                excelRange.AutoFitColumns();
            }
        }

        /// <summary>
        /// Constructs the topic headers
        /// </summary>
        /// <param name="worksheet"></param>
        private static void TOPICHEADERS(ExcelWorksheet worksheet, ProjectDTO project, string imageDirectory)
        {
            // Bold text and thick borders on all four sides of each cell in the header row,
            // columns 1 to 9.
            using (var excelRange = worksheet.Cells[Configuration.ROW_TOPIC_HEADERS, Configuration.TOPIC_FIRST_COLUMN, Configuration.ROW_TOPIC_HEADERS, Configuration.TOPIC_LAST_COLUMN])
            {
                excelRange.Style.Font.Bold = true;
                excelRange.Style.Border.Top.Style = ExcelBorderStyle.Thick;
                excelRange.Style.Border.Left.Style = ExcelBorderStyle.Thick;
                excelRange.Style.Border.Right.Style = ExcelBorderStyle.Thick;
                excelRange.Style.Border.Bottom.Style = ExcelBorderStyle.Thick;
            }

            // FIRST COLUMN - TITLE
            var titleHeaderCell = worksheet.Cells[Configuration.ROW_TOPIC_HEADERS, Configuration.TOPIC_TITLE_COLUMN];
            titleHeaderCell.Value = "Title";

            // SECOND COLUMN - CREATED BY
            var createdByHeaderCell =
                worksheet.Cells[Configuration.ROW_TOPIC_HEADERS, Configuration.TOPIC_CREATED_BY_COLUMN];
            createdByHeaderCell.Value = "Created By";

            // THRID COLUMN - CREATED WHEN
            var createdWhenHeaderCell =
                worksheet.Cells[Configuration.ROW_TOPIC_HEADERS, Configuration.TOPIC_CREATED_WHEN_COLUMN];
            createdWhenHeaderCell.Value = "Created When";

            // FOURTH COLUMN - STATUS
            var statusHeaderCell = worksheet.Cells[Configuration.ROW_TOPIC_HEADERS, Configuration.TOPIC_STATUS_COLUMN];
            statusHeaderCell.Value = "Status";

            // FIFTH COLUMN - DESCRIPTION
            var descriptionHeaderCell =
                worksheet.Cells[Configuration.ROW_TOPIC_HEADERS, Configuration.TOPIC_DESCRIPTION_COLUMN];
            descriptionHeaderCell.Value = "Description";

            // SIXTH COLUMN - COMMENTS
            var commentsHeaderCell =
                worksheet.Cells[Configuration.ROW_TOPIC_HEADERS, Configuration.TOPIC_COMMENTS_COLUMN];
            commentsHeaderCell.Value = "Comments";

            // SEVENTH COLUMN - SNAPSHOT
            var screenshotHeaderCell =
                worksheet.Cells[Configuration.ROW_TOPIC_HEADERS, Configuration.TOPIC_SNAPSHOT_COLUMN];
            screenshotHeaderCell.Value = "OverView";

            // EIGTH COLUMN - CAMERA POSITION
            var cameraPositionHeaderCell =
                worksheet.Cells[Configuration.ROW_TOPIC_HEADERS, Configuration.TOPIC_CAMERA_POSITION_COLUMN];
            cameraPositionHeaderCell.Value = "Camera Position";

            // NINTH COLUMN - ASSIGNED TO
            var assignToHeaderCell =
                worksheet.Cells[Configuration.ROW_TOPIC_HEADERS, Configuration.TOPIC_ASSIGNED_TO_COLUMN];
            assignToHeaderCell.Value = "AssignedTo";


            // project.Topics and each topic's Comments and ViewPoints must be non-null, because
            // the loops below enumerate them without checks.
            var topics = project.Topics;
            // The capacity is 9, one width for each of columns 1 to 9.
            var colWidths = new Dictionary<int, int>(Configuration.TOPIC_LAST_COLUMN);
            // Auto fit font size
            for (int i = Configuration.TOPIC_FIRST_COLUMN; i <= Configuration.TOPIC_LAST_COLUMN; i++)
            {
                // Widths are in character units and are computed once from all topics before any
                // row is filled. Longer values rely on the text wrapping set later.
                colWidths.Add(i, GetMaxTextWidthTopics(topics, i));
                worksheet.Column(i).Width = colWidths[i];
            }

            // Starts at the header row and is incremented before use, so the first topic lands on
            // FIRST_TOPIC_ROW.
            var topicRow = Configuration.ROW_TOPIC_HEADERS;
            // Header Rows are done. Now we do Topic Rows
            for (var i = 0; i < project.Topics.Count; i++)
            {
                topicRow += 1; // Adding From the 6th row
                // 216 points leave room for a 288-pixel-high snapshot.
                worksheet.Row(topicRow).Height = 216D;  // Image fit row height
                var t = project.Topics[i];
                var comment = string.Empty;

                // Each comment is followed by a carriage return: comments "A" and "B" give
                // "A\rB\r".
                foreach (var c in t.Comments)
                {
                    comment += c.Comment + "\r";
                }
                var snapshot = string.Empty;
                foreach (var s in t.ViewPoints)
                {
                    snapshot += "Snapshot file is saved at" + Environment.NewLine + @" .\" + project.Source + @"\" + GetSnapshotFileName(s) + "\r";
                    // A viewpoint without image bytes gets no file and no picture.
                    if (s.Snapshot == null)
                    {
                        continue;
                    }

                    // Writes <imageDirectory>/<Id>.png first, because the picture below is read
                    // from that file.
                    ExportSnapShotAsImage(s, imageDirectory);

                    FileInfo fileInfo = new FileInfo(Path.Combine(imageDirectory, GetSnapshotFileName(s)));
                    // The drawing takes the file name as its name, so the name follows the
                    // viewpoint Id.
                    var picture = worksheet.Drawings.AddPicture(fileInfo.Name, fileInfo);

                    // EPPlus drawing anchors are zero-based: column index 6 is sheet column 7 (the
                    // snapshot column), and row index topicRow - 1 is the current topic row. All
                    // snapshots of one topic share this anchor, so later pictures lie on top of
                    // earlier ones.
                    picture.From.Column = Configuration.TOPIC_SNAPSHOT_COLUMN - 1;
                    picture.From.Row = topicRow - 1;
                    // Scales each picture to 384 by 288 pixels whatever the source image size.
                    picture.SetSize(OUTPUT_IMAGE_WIDTH, OUTPUT_IMAGE_HEIGHT);
                }

                var cameraPosition = string.Empty;
                // For each viewpoint, appends the orthogonal camera's point and then the
                // perspective camera's point, each as "X, Y, Z" followed by a carriage return. For
                // example, an orthogonal point at (1.5, 2, 0) gives "1.5, 2, 0\r". A null camera or
                // null point adds nothing.
                foreach (var v in t.ViewPoints)
                {
                    var o = v.OrthogonalCamera;
                    if (o != null)
                    {
                        var viewPoint = o.CameraViewPoint;
                        if (viewPoint != null)
                            cameraPosition += viewPoint.X + ", " + viewPoint.Y + ", " + viewPoint.Z + "\r";
                    }

                    var p = v.PerspectiveCamera;
                    if (p != null)
                    {
                        var position = p.CameraViewPoint;
                        if (position != null)
                            cameraPosition += position.X + ", " + position.Y + ", " + position.Z + "\r";
                    }
                }

                var topicTitleCell = worksheet.Cells[topicRow, Configuration.TOPIC_TITLE_COLUMN];
                topicTitleCell.Value = t.Title;

                var topicCreatedByCell = worksheet.Cells[topicRow, Configuration.TOPIC_CREATED_BY_COLUMN];
                topicCreatedByCell.Value = t.CreationAuthor;

                var topicCreatedWhenCell = worksheet.Cells[topicRow, Configuration.TOPIC_CREATED_WHEN_COLUMN];
                // CreationDate is stored as a DateTime value so that the number format set next
                // applies to it.
                topicCreatedWhenCell.Value = t.CreationDate;

                using (var excelRange = worksheet.Cells[topicRow, Configuration.TOPIC_CREATED_WHEN_COLUMN])
                {
                    excelRange.Style.Numberformat.Format = DATE_FORMAT;
                }

                var topicStatus = worksheet.Cells[topicRow, Configuration.TOPIC_STATUS_COLUMN];
                topicStatus.Value = t.Status;

                var topicDescription = worksheet.Cells[topicRow, Configuration.TOPIC_DESCRIPTION_COLUMN];
                topicDescription.Value = t.Description;

                // The comment and camera-position texts built above go into columns 6 and 8.
                worksheet.Cells[topicRow, Configuration.TOPIC_COMMENTS_COLUMN].Value = comment;
                worksheet.Cells[topicRow, Configuration.TOPIC_CAMERA_POSITION_COLUMN].Value = cameraPosition;

                var topicAssignedTo = worksheet.Cells[topicRow, Configuration.TOPIC_ASSIGNED_TO_COLUMN];
                topicAssignedTo.Value = t.AssignedTo;

                // Auto fitting
                for (var c = Configuration.TOPIC_FIRST_COLUMN; c <= Configuration.TOPIC_LAST_COLUMN; c++)
                {
                    // Every topic cell wraps its text except those in the snapshot column, which
                    // holds only pictures.
                    if (c == Configuration.TOPIC_SNAPSHOT_COLUMN)
                        continue;
                    // Wrapping Text
                    if (c >= Configuration.TOPIC_FIRST_COLUMN && c <= Configuration.TOPIC_LAST_COLUMN)
                        worksheet.Cells[topicRow, c].Style.WrapText = true;
                }
            }
        }

        /// <summary>
        /// Returns the file name the snapshot of the view point is saved under
        /// </summary>
        /// <param name="viewPoint">The view point.</param>
        /// <returns></returns>
        private static string GetSnapshotFileName(ViewPointDTO viewPoint)
        {
            // Example: viewpoint Id "vp1" gives "vp1.png". The same name is used to write the file
            // and to read it back as a picture.
            return viewPoint.Id + ".png";
        }

        /// <summary>
        /// WPF's BitmapFrame detects the image format from the bytes, and the frame is written out
        /// as PNG, so non-PNG snapshots are converted. Bytes that WPF cannot decode make
        /// BitmapFrame.Create throw.
        /// </summary>
        private static void ExportSnapShotAsImage(ViewPointDTO s, string outputLocation)
        {
            if (s.Snapshot == null)
            {
                return;
            }

            var filePath = Path.Combine(outputLocation, GetSnapshotFileName(s));
            // FileMode.Create overwrites an earlier file for the same viewpoint Id.
            using (var fileStream = new FileStream(filePath, FileMode.Create))
            {
                var pngEncoder = new PngBitmapEncoder();
                pngEncoder.Frames.Add(BitmapFrame.Create(new MemoryStream(s.Snapshot)));
                pngEncoder.Save(fileStream);
            }
        }

        /// <summary>
        /// Grab the maximum width over the topics and return for excel Cell
        /// </summary>
        /// <param name="topics">The topics.</param>
        /// <param name="column">The column.</param>
        /// <returns></returns>
        private static int GetMaxTextWidthTopics(IList<TopicDTO> topics, int column)
        {
            // Works in characters: the length of the longest value plus 3. Example: titles "Pump"
            // and "Leak in wall" give 12 + 3 = 15. With no topics, every column gets 3.
            var maxWidthValueInColumn = 0;
            foreach (var t in topics)
            {
                var cellValue = string.Empty;
                switch (column)
                {
                    case Configuration.TOPIC_TITLE_COLUMN:
                        cellValue = t.Title;
                        break;
                    case Configuration.TOPIC_CREATED_BY_COLUMN:
                        cellValue = t.CreationAuthor;
                        break;
                    case Configuration.TOPIC_CREATED_WHEN_COLUMN:
                        // Measured from DateTime.ToString in the current culture, not from the
                        // cell's number format.
                        cellValue = t.CreationDate.ToString();
                        break;
                    case Configuration.TOPIC_STATUS_COLUMN:
                        cellValue = t.Status;
                        break;
                    case Configuration.TOPIC_DESCRIPTION_COLUMN:
                        cellValue = t.Description;
                        break;
                    // Comments add no length, so column 6 gets width 3 and depends on wrapping.
                    case Configuration.TOPIC_COMMENTS_COLUMN:
                        break;
                    case Configuration.TOPIC_SNAPSHOT_COLUMN:
                        break;
                    case Configuration.TOPIC_CAMERA_POSITION_COLUMN:
                        // Only orthogonal cameras are measured. Within a topic, the last viewpoint
                        // that has a point sets the value.
                        foreach (var v in t.ViewPoints)
                        {
                            var cameraPoint = v.OrthogonalCamera;

                            if (cameraPoint == null)
                            {
                                continue;
                            }

                            var coordinates = cameraPoint.CameraViewPoint;
                            if (coordinates == null)
                            {
                                continue;
                            }

                            cellValue = coordinates.X + ", " + coordinates.Y + ", " + coordinates.Z;
                        }
                        break;
                    case Configuration.TOPIC_ASSIGNED_TO_COLUMN:
                        cellValue = t.AssignedTo;
                        break;
                }
                var l = cellValue?.Length ?? 0;

                // The snapshot column returns 48 (384 / 8) on the first topic. With no topics the
                // loop never runs, so it gets 3.
                if (column == Configuration.TOPIC_SNAPSHOT_COLUMN)
                {
                    return OUTPUT_IMAGE_WIDTH / 8;
                }

                if (l > maxWidthValueInColumn)
                {
                    maxWidthValueInColumn = l;
                }
            }

            return maxWidthValueInColumn + 3;
        }

        /// <summary>
        /// Holds nothing to release and only suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            // Dispose of unmanaged resources opened.
            GC.SuppressFinalize(this);
        }
    }
}
