/*
 * Builds a lock tag of the form "FileName - Member" from a caller file path and member name, so
 * "C:\src\Foo.cs" with "Run" gives "Foo - Run". The file name is cut after the last backslash and
 * before the last dot. If that throws, it falls back to Path.GetFileNameWithoutExtension.
 */
using System;
using System.IO;
using XLog;

namespace Slots.Common.Helpers
{
    public static class TagHelper
    {
        private static Logger Log = LogManager.Default.GetLogger("TagHelper");

        public static string GetTag(string filepath, string functionName)
        {
            string tag;

            try
            {
                var startIndex = filepath.LastIndexOf('\\');
                var filenameStartIndex = startIndex != -1 ? filepath.Substring(startIndex + 1) : filepath;
                var lastDotIndex = filenameStartIndex.LastIndexOf('.');
                tag = lastDotIndex != -1 ? filenameStartIndex.Substring(0, lastDotIndex) : filenameStartIndex;
            }
            catch (Exception)
            {
                tag = Path.GetFileNameWithoutExtension(filepath);
            }

            return tag + " - " + functionName;
        }
    }
}
