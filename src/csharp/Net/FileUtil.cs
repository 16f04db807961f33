/*
 * File system helpers for the document handlers.
 */
using System.Collections.Generic;
using System.IO;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Enums;

namespace weldavik.format.external.bcf.csharp.Net
{
    public static class FileUtil
    {
        public static readonly string PathSeperator = Path.DirectorySeparatorChar.ToString();

        /// <summary>
        /// Path of a document inside the document reference folder under tempPath; the folder is
        /// created when missing.
        /// </summary>
        public static string BuildDocRefPath(string tempPath, string fileName)
        {
            string folder = Path.Combine(tempPath, DocumentEnum.DOC_REFERENCE_FOLDERNAME);
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, fileName);
        }

        public static IList<string> EnumerateAllFiles(string directory)
        {
            return Directory.GetFiles(directory, "*", SearchOption.AllDirectories);
        }
    }
}
