/*
 * Contract for a type that receives an IDeviceInfo through a single Initialize call.
 */
using Slots.Common.DeviceInfo;

namespace Slots.Common.Analytics.EventStreaming
{
    interface IUseDeviceInfo
    {
        void Initialize(IDeviceInfo deviceInfo);
    }
}
