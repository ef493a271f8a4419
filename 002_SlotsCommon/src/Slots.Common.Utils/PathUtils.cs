using System;

namespace Slots.Common.Utils
{
    /// <summary>Paths of content and downloaded files, with '/' between folders.</summary>
    public static class PathUtils
    {
        /// <summary>The folder part of a path ("Lobby/Main/scene.object" -> "Lobby/Main"); empty for a bare name.</summary>
        public static string GetFolderPath(string path)
        {
            var normalized = path.Replace('\\', '/');
            var index = normalized.LastIndexOf('/');
            return index < 0 ? string.Empty : normalized.Substring(0, index);
        }

        /// <summary>The path below the root folder, or the path itself when it is not under the root.</summary>
        public static string GetSubPath(string path, string rootPath)
        {
            var normalized = path.Replace('\\', '/');
            var root = rootPath.Replace('\\', '/').TrimEnd('/');
            if (root.Length > 0 && normalized.StartsWith(root + "/", StringComparison.Ordinal))
                return normalized.Substring(root.Length + 1);
            return normalized;
        }
    }
}
