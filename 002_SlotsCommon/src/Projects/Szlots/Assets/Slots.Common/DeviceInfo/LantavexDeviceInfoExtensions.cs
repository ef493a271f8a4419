namespace Slots.Common.DeviceInfo
{
    public static class LantavexDeviceInfoExtensions
    {
        /// <summary>The platform the analytics name the device by: the app's platform (store) name.</summary>
        public static string GetPlatformByDeviceInfo(this ILantavexDeviceInfo deviceInfo) => deviceInfo.PlatformName;
    }
}
