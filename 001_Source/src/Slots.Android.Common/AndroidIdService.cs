using Slots.Common;
using Slots.Common.API.Model.UserService;
using Slots.Common.DeviceInfo;

using UserService.Authentication;

namespace Slots.Android.Common
{
    /// <summary>
    /// The device's ids on Android (IIdService): the game's device GUID as the UDID and the Android ID as the
    /// native one; an authentication request carries them as its PlayMarket ids (guid, androidId).
    /// </summary>
    public class AndroidIdService : IIdService
    {
        private readonly ILantavexDeviceInfo _deviceInfo;
        private readonly IDeviceGuidProvider _deviceGuidProvider;

        public AndroidIdService(ILantavexDeviceInfo deviceInfo, IDeviceGuidProvider deviceGuidProvider)
        {
            _deviceInfo = deviceInfo;
            _deviceGuidProvider = deviceGuidProvider;
        }

        public void InitializeAuthRequest(InstallationTrackingParametersRequestPart request)
        {
            request.guid = GetUdid();
            request.androidId = GetNativeUdid();
        }

        public string GetUdid()
        {
            return _deviceGuidProvider.GetDeviceGuid();
        }

        public string GetNativeUdid()
        {
            return _deviceInfo.DeviceUniqueIdentifier;
        }
    }
}
