/*
 * Packs a folder into a zip archive and unpacks an archive into a folder with SharpZipLib.
 */
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;

namespace weldavik.format.external.bcf.csharp.Net
{
    public class ZipHelper
    {
        public static void ExtractZip(string zipFile, string targetDirectory)
        {
            new FastZip().ExtractZip(zipFile, targetDirectory, null);
        }

        /// <summary>
        /// Writes every file under sourceDirectory as an entry named by its relative path; the
        /// entry names are encoded with nameEncoding.
        /// </summary>
        public static void CreateZip(string sourceDirectory, string zipFile, Encoding nameEncoding)
        {
            string root = Path.GetFullPath(sourceDirectory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using (var zip = new ZipOutputStream(File.Create(zipFile), StringCodec.FromEncoding(nameEncoding)))
            {
                foreach (string file in FileUtil.EnumerateAllFiles(root))
                {
                    zip.PutNextEntry(new ZipEntry(Path.GetFullPath(file).Substring(root.Length)));
                    using (var input = File.OpenRead(file))
                        input.CopyTo(zip);
                    zip.CloseEntry();
                }
            }
        }
    }
}
