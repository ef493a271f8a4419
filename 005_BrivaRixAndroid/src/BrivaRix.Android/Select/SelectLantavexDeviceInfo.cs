/*
 * Device info for Select: a fixed platform name, market type and client types, with the
 * advertising id and limit-tracking flag read from the GPService singleton.
 */
using Monosyne.Platform;

using Slots.Common.DeviceInfo;

using Android.App;
using Android.Content;

namespace BrivaRix.Android.Select
{
    public class SelectLantavexDeviceInfo : AndroidLantavexDeviceInfoBase
    {
        private readonly GPService _gpService;

        public SelectLantavexDeviceInfo(Activity activity, IPlatform platform) 
            : base(activity, platform)
        {
            _gpService = GPService.Instance;
            // The shared GPService instance is initialized with the application context each time
            // a device info object is built.
            _gpService.Initialize(activity.ApplicationContext);
        }

        public override string PlatformName => "Select";
        public override string MarketType => "pras";
        public override  ClientType StandaloneClientType => ClientType.SelectStandalone;
        public override ClientType SocialNetworkClientType => ClientType.Select;
        public override ClientType OneConnectClientType => ClientType.SelectOne;

        public override string GetAdvertisingId() => _gpService.AdvertisingId;

        public override bool IsLimitedTracking() => _gpService.IsLimitAdTrackingEnabled();
    }
}
