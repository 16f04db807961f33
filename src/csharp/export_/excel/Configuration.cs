/*
 * Fixed layout for the Excel export: the sheet name, 1-based row and column numbers, and the
 * workbook file name built from a project.
 */
namespace weldavik.format.external.bcf.csharp.export_.excel
{
    #region usings
    using weldavik.format.external.bcf.csharp.export_.dto;
    #endregion usings

    /// <summary>
    /// Provides configuration for Exporting BCF topics to Excel sheet
    /// </summary>
    public static class Configuration
    {
        public const string SHEET_NAME = "WELDAVIK BCF Export";

        /// <summary>
        /// Header block rows at the top of the sheet. Row 5 stays empty before the topic header
        /// row.
        /// </summary>
        public const int ROW_PROJECT_NAME = 1;
        public const int ROW_PROJECT_SOURCE = 2;
        public const int ROW_ORGANIZATION = 3;
        public const int ROW_EXCEL_CREATION_DATE = 4;

        public const int ROW_TOPIC_HEADERS = 6;
        /// <summary>
        /// Topics start directly below the header row, one row per topic.
        /// </summary>
        public const int FIRST_TOPIC_ROW = 7;

        /// <summary>
        /// Column numbers of the nine topic fields, from left to right.
        /// </summary>
        public const int TOPIC_TITLE_COLUMN = 1;
        public const int TOPIC_CREATED_BY_COLUMN = 2;
        public const int TOPIC_CREATED_WHEN_COLUMN = 3;
        public const int TOPIC_STATUS_COLUMN = 4;
        public const int TOPIC_DESCRIPTION_COLUMN = 5;
        public const int TOPIC_COMMENTS_COLUMN = 6;
        public const int TOPIC_SNAPSHOT_COLUMN = 7;
        public const int TOPIC_CAMERA_POSITION_COLUMN = 8;
        public const int TOPIC_ASSIGNED_TO_COLUMN = 9;

        /// <summary>
        /// These bound the column loops and the styled header range in ExcelExporter.
        /// </summary>
        public const int TOPIC_FIRST_COLUMN = TOPIC_TITLE_COLUMN;
        public const int TOPIC_LAST_COLUMN = TOPIC_ASSIGNED_TO_COLUMN;

        /// <summary>
        /// Return the file name for the Excel file
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        public static string GetWorkBookFileName(ProjectDTO project)
        {
            // Example: Source "Server" and Name "Tower" give "Server - Tower.xlsx".
            return $"{project.Source} - {project.Name}.xlsx";
        }
    }
}
