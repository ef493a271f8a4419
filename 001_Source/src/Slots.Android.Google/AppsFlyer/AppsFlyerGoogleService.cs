/*
 * Connects the AppsFlyer Android SDK to the shared AppsFlyerBase logic. Initialize starts the SDK
 * with the dev key from GetAppsFlyerDevId and a listener object, then records the AppsFlyer id.
 * The SDK later calls the listener with conversion and attribution results. Each callback is
 * passed unchanged to the service's matching internal handler. The id and the SDK version are read
 * from the SDK's singleton.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.Content;

using Com.Appsflyer;

using Slots.Common;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.AppsFlyer;
using Slots.Common.DeepLinks;
using Slots.Common.DeviceInfo;

namespace Slots.Android.Google.AppsFlyer
{
    /// <summary>
    /// AppsFlyer (install attribution) on Android: starts the AppsFlyer SDK with the dev key of the dynamic config
    /// and hands its conversion and attribution answers to the common AppsFlyer service.
    /// </summary>
    public class AppsFlyerGoogleService : AppsFlyerBase
    {
        private const string IsFirstLaunchKey = "is_first_launch";

        private readonly Context _context;

        public AppsFlyerGoogleService(Context context, Slots.Common.Config.DynamicConfig config, IFeaturesErrorsEventStream errorLogger,
            IEventStream eventStream, ILantavexDeviceInfo lantavexDeviceInfo, IIdService idService, IDeepLinkHandler deepLinkHandler)
            : base(config, errorLogger, eventStream, lantavexDeviceInfo, idService, deepLinkHandler)
        {
            _context = context;
        }

        public override Task Initialize()
        {
            AppsFlyerLib.Instance
                .Init(GetAppsFlyerDevId(), new ConversionListener(this), _context)
                .Start(_context);

            // Called after Init and Start, so the SDK already has its dev key and context when the
            // id is recorded.
            SetAppsflyerId();

            // The SDK setup here runs synchronously, so an already completed task is returned.
            return Task.CompletedTask;
        }

        protected override string GetAppsflyerId()
        {
            return AppsFlyerLib.Instance.GetAppsFlyerUID(_context);
        }

        protected override string GetSdkVersion()
        {
            return AppsFlyerLib.Instance.SdkVersion;
        }

        public override bool CheckFirstLaunch(IDictionary<string, string> data)
        {
            // True only when the data holds "is_first_launch" with a value that parses as true,
            // such as "true" or "True". A null dictionary, a missing key, or text such as "1"
            // gives false.
            return data != null
                && data.TryGetValue(IsFirstLaunchKey, out var isFirstLaunch)
                && bool.TryParse(isFirstLaunch, out var value)
                && value;
        }

        /// <summary>
        /// Adapts the SDK's listener interface to this service, and is created only in Initialize.
        /// </summary>
        private sealed class ConversionListener : IAppsFlyerConversionListener
        {
            private readonly AppsFlyerGoogleService _service;

            public ConversionListener(AppsFlyerGoogleService service)
            {
                _service = service;
            }

            public void OnConversionDataSuccess(IDictionary<string, string> conversionData) =>
                _service.OnConversionDataSuccessInternal(conversionData);

            public void OnConversionDataFail(string error) => _service.OnConversionDataFailInternal(error);

            public void OnAppOpenAttribution(IDictionary<string, string> attributionData) =>
                _service.OnAppOpenAttributionInternal(attributionData);

            public void OnAttributionFailure(string error) => _service.OnAttributionFailureInternal(error);
        }
    }
}
