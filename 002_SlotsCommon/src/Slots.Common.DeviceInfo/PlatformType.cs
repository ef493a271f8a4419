/*
 * Platforms the client runs on; IOS is 0 and therefore the default.
 */
namespace Slots.Common.DeviceInfo
{
    public enum PlatformType
    {
        IOS,
        Android,
        WP8,
        W10,
        HX_WEB,
        HX_PWA
    }
}
