/*
 * Maps a device's platform type to a store or platform label, and lets certain platform names
 * override the label chosen from the enum.
 */
namespace Slots.Common.DeviceInfo
{
    public static class DeviceInfoUtils
    {
        public static string GetPlatformByDeviceInfo(this ILantavexDeviceInfo deviceInfo)
        {
            // Platform types not listed in the switch leave this empty string as the result.
            string platform = string.Empty;
            
            switch (deviceInfo.PlatformType)
            {
                case PlatformType.Android:
                    platform = "Google";
                    break;
                case PlatformType.IOS:
                    platform = "Apple";
                    break;
                case PlatformType.W10:
                    platform = "Windows 10";
                    break;
                case PlatformType.WP8:
                    platform = "Windows 8";
                    break;
                case PlatformType.HX_WEB:
                case PlatformType.HX_PWA:
                    platform = "Web";
                    break;
            }

            // These checks run after the switch, so they win over it: an Android device whose
            // PlatformName is "Amazon" returns "Amazon", not "Google". The string match is
            // case-sensitive.
            if (deviceInfo.PlatformName == "PRAS")
            {
                platform = "PRAS";
            }

            if (deviceInfo.PlatformName == "Amazon")
            {
                platform = "Amazon";
            }

            return platform;
        }
    }
}
