/*
 * Device and app facts. These include identifiers, the ClientType for each sign-in route, OS and
 * hardware details, memory and storage figures, platform and resource types, advertising and
 * tracking data, carrier codes and orientation support.
 */
using Monosyne;

namespace Slots.Common.DeviceInfo
{
    public interface ILantavexDeviceInfo
    {
        string ApplicationVersion { get; }
        string DeviceUniqueIdentifier { get; }
        /// <summary>
        /// There are five ClientType properties, one for each route: standalone, social network,
        /// ONE, Apple sign-in and Google sign-in.
        /// </summary>
        ClientType StandaloneClientType { get; }
        ClientType SocialNetworkClientType { get; }
        ClientType OneConnectClientType { get; }
        ClientType AppleSignInClientType { get; }
        ClientType GoogleSignInClientType { get; }
        string MacAddress { get; }
        string OsName { get; }
        string DeviceName { get; }
        string DeviceModel { get; }
        string Manufacturer { get; }
        string OsVersion { get; }
        long RamUsageByApp { get; }
        long RamTotal { get; }
        long RamAvailable { get; }
        long AvailableDeviceFreeSpace { get; }
        /// <summary>
        /// Hardware and resource device types are separate properties, as are PlatformType and
        /// AssetPlatformType, so the assets chosen can follow a different type than the running
        /// device.
        /// </summary>
        DeviceType HardwareDeviceType { get; }
        Size ResourcesSize { get; }
        double TimeZoneOffset { get; }
        PlatformType PlatformType { get; }
        PlatformType AssetPlatformType { get; }
        DeviceType ResourcesDeviceType { get; }

        /// <summary>
        /// The advertising id is exposed as a method rather than a property, next to
        /// IsLimitedTracking and the numeric tracking authorization status.
        /// </summary>
        string GetAdvertisingId();
        bool IsLimitedTracking();
        uint TrackingAuthorizationStatus { get; }

        string PlatformName { get; }
        string UserServicePlatform { get; }
        string MarketType { get; }
        string Carrier { get; }

        /// <summary>
        /// Mobile network code and mobile country code are held as ints.
        /// </summary>
        int MNC { get; }
        int MCC { get; }

        string SystemArchitecture { get; }

        string Idfa { get; }
        string Idfv { get; }
        string Gaid { get; }
        string VendorId { get; }

        bool IsPortraitOrientationSupported { get; }
    }
}
