/*
 * Checks names taken from BCF archives before they are used as folder or file names.
 */
using System.IO;

namespace weldavik.format.external.bcf.csharp.Tools
{
    public static class BCFInputChecker
    {
        /// <summary>
        /// Returns what is wrong with the name, or null when it can be used as a file name.
        /// </summary>
        public static string Vaild(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return "The name is empty.";
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name == "." || name == "..")
                return $"The name '{name}' is not a valid file name.";
            return null;
        }
    }
}
