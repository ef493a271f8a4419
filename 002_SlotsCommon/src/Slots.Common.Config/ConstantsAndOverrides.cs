using System;
using System.IO;

namespace Slots.Common.Config
{
    /// <summary>
    /// Constants, and the values a developer build may override.
    /// </summary>
    public static class ConstantsAndOverrides
    {
        public static readonly DateTime UnixTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>Folder whose content packs are used instead of the packaged ones when present.</summary>
        public static string ExternalContentFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "ExternalContent");
    }
}
