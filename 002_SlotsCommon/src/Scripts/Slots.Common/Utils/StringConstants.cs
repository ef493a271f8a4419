/*
 * Platform display name strings for Windows desktop and Mac OS.
 */
namespace Slots.Common.Utils
{
    public static class StringConstants
    {
        public const string Win32PlatformName = "Windows Desktop";

        public const string MacOsPlatformName = "Mac OS";
    }
}
