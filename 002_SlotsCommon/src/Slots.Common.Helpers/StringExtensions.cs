/*
 * String helpers: a Contains overload with a chosen StringComparison, and parsers that turn a
 * "P"-prefixed name with three underscore-separated parts into a Point or a flat reel index. A
 * path trimmer keeps only the file name without its extension, for diagnostics.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Monosyne;

namespace Slots.Common.Helpers
{
    public static class StringExtensions
    {
        public static bool Contains(this string str, string substr, StringComparison comparisonType)
        {
            return str.IndexOf(substr, comparisonType) >= 0;
        }
        
        public static Point ToPointLocation(this string str)
        {
            var parts = str.Split('_');
            // Anything that does not start with P or does not split into exactly three parts
            // yields a default Point. The parts are read with int.Parse, so non-numeric parts
            // throw.
            if (!str.StartsWith("P") || parts.Length != 3)
            {
                return new Point();
            }

            // The third part is x and the second is y, so "P_1_2" gives Point(2, 1).
            var x = int.Parse(parts[2]);
            var y = int.Parse(parts[1]);

            return new Point(x, y);
        }

        /// <summary>
        /// Converts a P_**_** to XXXX Number.
        /// </summary>
        public static int ToReelPosition(this string str, int reelCount)
        {
            var parts = str.Split('_');
            if (!str.StartsWith("P") || parts.Length != 3)
            {
                return -1;
            }

            var x = int.Parse(parts[2]);
            var y = int.Parse(parts[1]);

            // Example: "P_1_2" with reelCount 5 gives 2 * 5 + 1 = 11. A name of the wrong shape
            // returns -1.
            return x * reelCount + y;
        }
        
        [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
        public static string GetFileNameForDiagnostics(this string filepath)
        {
            var output = string.Empty;

            try 
            {	       
                // Only a backslash counts as a separator here. If any step throws,
                // Path.GetFileNameWithoutExtension is used instead.
                var startIndex = filepath.LastIndexOf('\\');
                var filenameStartIndex = startIndex != -1 ? filepath.Substring(startIndex + 1) : filepath;
                var lastDotIndex = filenameStartIndex.LastIndexOf('.');
                output = lastDotIndex != -1 ? filenameStartIndex.Substring(0, lastDotIndex) : filenameStartIndex;
            } 
            catch (Exception)
            {
                output = Path.GetFileNameWithoutExtension(filepath);
            }
            
            return output;
        }
    }
}
