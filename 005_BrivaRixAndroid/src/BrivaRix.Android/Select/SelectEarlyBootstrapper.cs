/*
 * Early stage for Select: supplies the Select device info, creates the Pras config once for later
 * stages, and sets up the crash handler before the base platform tools.
 */
using Android.OS;

using BrivaRix.Android.Common;

using ZALVETIA.Android.Common.Analytics;

using Monosyne.Platform.Android;

using Slots.Common.DeviceInfo;

namespace ZALVETIA.Android.Select
{
    public class SelectEarlyBootstrapper : BrivaRix.Android.AndroidEarlyCommonBootstrapper
    {
        private static readonly XLog.Logger Logger = XLog.LogManager.Default.GetLogger(nameof(SelectEarlyBootstrapper));

        private readonly AndroidActivity _activity;
        /// <summary>
        /// Read by SelectBootstrapper and SelectPaymentsModule after they cast the early
        /// bootstrapper; created once in the constructor.
        /// </summary>
        public Pras.Config PrasConfig { get; }

        public SelectEarlyBootstrapper(AndroidActivity activity) 
            : base(new BrivaRix.Android.Select.SelectLantavexDeviceInfo(activity, activity.Platform), activity)
        {
            _activity = activity;
            PrasConfig = new Pras.Config("PROD");
        }

        protected override void PlatformToolsInitialize()
        {
            var androidVersionCodeBuilder = new BrivaRix.Android.Common.OldAndroidVersionCodeBuilder();

            // Set up before base.PlatformToolsInitialize, so the handler is in place before the
            // base tools start; the asset storage argument is null when the platform or its file
            // system is.
            AndroidCrashHandler.Initialize(
                _activity, BrivaRix.Android.Select.SelectHockeyConfig.HockeyAppId, GetCrashesDir(),  _activity.Platform?.FileSystem?.AssetStorage,
                EarlyHttpClientFactory, DeviceInfo,  RootEventAggregator, androidVersionCodeBuilder, VersionUpdateStatus,
                GetActivityFinishActionAccordingToSdkVersion());
            
            base.PlatformToolsInitialize();
        }
    }
}
