/*
 * Exposes device and platform facts as read-only properties: app version, identifiers, OS and
 * hardware names, memory and storage figures, time-zone offset, carrier codes and architecture. It
 * also gives three client types, for standalone, social-network and OneConnect clients. The
 * advertising id and the limited-tracking flag are methods rather than properties.
 */
using Monosyne;

namespace Slots.Common.DeviceInfo
{
  public interface IDeviceInfo
  {
    string ApplicationVersion { get; }
    string DeviceUniqueIdentifier { get; }
    ClientType StandaloneClientType { get; }
    ClientType SocialNetworkClientType { get; }
    ClientType OneConnectClientType { get; }
    string MacAddress { get; }
    string OsName { get; }
    string DeviceName { get; }
    string OsVersion { get; }
    long MemoryUsage { get; }
    long AvailableMemory { get; }
    long AvailableDeviceFreeSpace { get; }
    DeviceType HardwareDeviceType { get; }
    Size ResourcesSize { get; }
    double TimeZoneOffset { get; }
    PlatformType PlatformType { get; }
    DeviceType ResourcesDeviceType { get; }
    string GetAdvertisingId();
    bool IsLimitedTracking();
    string PlatformName { get; }
    string Carrier { get; }
    int MNC { get; }
    int MCC { get; }
    string SystemArchitecture { get; }
  }
}
