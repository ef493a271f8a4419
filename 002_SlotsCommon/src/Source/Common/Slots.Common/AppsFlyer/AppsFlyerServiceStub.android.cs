/*
 * No-op AppsFlyer service. Initialize completes at once, the id and SDK version lookups return
 * empty strings, and no data counts as a first launch, so base handlers invoked on it never set
 * FirstLaunchConversionData.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Constants;
using Slots.Common.DeepLinks;
using Slots.Common.DeviceInfo;

namespace Slots.Common.AppsFlyer
{
    public class AppsFlyerServiceStub : AppsFlyerBase
    {
        public AppsFlyerServiceStub(Config.DynamicConfig config, IFeaturesErrorsEventStream errorLogger,
            IEventStream eventStream, ILantavexDeviceInfo lantavexDeviceInfo, IIdService idService, IDeepLinkHandler deepLinkHandler) :
            base(config, errorLogger, eventStream, lantavexDeviceInfo,
                                idService, deepLinkHandler)
        {
        }

        public override Task Initialize()
        {
            return Task.CompletedTask;
        }

        protected override string GetAppsflyerId()
        {
            return "";
        }

        protected override string GetSdkVersion()
        {
            return "";
        }

        public override bool CheckFirstLaunch(IDictionary<string, string> data) => false;
    }
}
