/*
 * Shared AppsFlyer plumbing for platform subclasses. Subclasses supply the SDK id, the SDK
 * version, startup and the first-launch test, and they call the protected handlers from their SDK
 * callbacks. Each handler writes an event to the event stream, tagged with the cached id. The
 * conversion-success handler also stores the data and raises ConversionDataSuccess. The id is
 * fetched lazily through SetAppsflyerId, which also writes an initialization event carrying the
 * device and link identifiers; failures there are logged to the feature error stream and the
 * logger instead of being thrown.
 */
using System;
using System.Collections.Generic;
using static System.Environment;
using System.Linq;
using System.Threading.Tasks;
using XLog;
using Monosyne.Ext;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Events;
using Slots.Common.Analytics.EventStreaming.Loading;
using Slots.Common.Constants;
using Slots.Common.DeepLinks;
using Slots.Common.DeviceInfo;

namespace Slots.Common.AppsFlyer
{
    public abstract class AppsFlyerBase : IAppsFlyerService
    {
        public event Action<IDictionary<string, string>> ConversionDataSuccess;
        /// <summary>
        /// Reading the id while it is still empty calls SetAppsflyerId, so the subclass lookup is
        /// retried on every read until it yields a value; after that the cached value is returned.
        /// </summary>
        public string AppsFlyerId
        {
            get
            {
                if (_appsFlyerId.IsNullOrEmpty())
                {
                    SetAppsflyerId();
                }
                return _appsFlyerId;
            }
        }

        public IDictionary<string, string> ConversionData { get; private set; }
        public IDictionary<string, string> FirstLaunchConversionData { get; private set; }

        protected readonly IFeaturesErrorsEventStream _errorLogger;
        protected readonly IEventStream _eventStream;
        /// <summary>
        /// Starts empty. The handlers below read this field directly, so events sent before the id
        /// is resolved carry the empty value.
        /// </summary>
        protected string _appsFlyerId = String.Empty;

        private readonly ILantavexDeviceInfo _lantavexDeviceInfo;
        private readonly IIdService _idService;
        private readonly IDeepLinkHandler _deepLinkHandler;

        private static readonly Logger Log = LogManager.Default.GetLogger("AppsFlyerBase");

        /// <summary>
        /// Config path that GetAppsFlyerDevId reads from the dynamic config.
        /// </summary>
        private const string AppsFlyerDevIdPath = "other:AppsFlyerDevId";

        protected Config.DynamicConfig _dynamicConfig;

        protected AppsFlyerBase(Config.DynamicConfig config, IFeaturesErrorsEventStream errorLogger, IEventStream eventStream,
            ILantavexDeviceInfo lantavexDeviceInfo, IIdService idService, IDeepLinkHandler deepLinkHandler)
        {
            _dynamicConfig = config;
            _errorLogger = errorLogger;
            _eventStream = eventStream;
            _lantavexDeviceInfo = lantavexDeviceInfo;
            _idService = idService;
            _deepLinkHandler = deepLinkHandler;
        }

        public abstract Task Initialize();
        protected abstract string GetAppsflyerId();
        protected abstract string GetSdkVersion();
        protected string GetAppsFlyerDevId()
        {
            return _dynamicConfig.GetValue<string>(AppsFlyerDevIdPath);
        }

        /// <summary>
        /// Once the id is non-empty, later calls return at once. If an exception is thrown after
        /// the id was assigned, for example while the event is built or written, the id stays set
        /// and the initialization event is not attempted again.
        /// </summary>
        protected void SetAppsflyerId()
        {
            if (!_appsFlyerId.IsNullOrEmpty())
            {
                return;
            }

            try
            {
                _appsFlyerId = GetAppsflyerId();
                if (_appsFlyerId.IsNullOrEmpty())
                {
                    return;
                }

                // LastLink may be null, in which case a null link is passed into the event.
                _eventStream.Write(EsEvents.AppsflyerInitialized(_appsFlyerId,
                    _lantavexDeviceInfo.Gaid,
                    _lantavexDeviceInfo.DeviceUniqueIdentifier,
                    _idService.GetUdid(),
                    _lantavexDeviceInfo.Idfa,
                    _lantavexDeviceInfo.Idfv,
                    _deepLinkHandler.LastLink?.Link,
                    GetSdkVersion(),
                    _lantavexDeviceInfo.GetPlatformByDeviceInfo(),
                    _lantavexDeviceInfo.GetAdvertisingId(),
                    LoadingFunnelIdProvider.GetLoadingFunnelId()));
            }
            catch (Exception ex)
            {
                _errorLogger.LogFeatureError(GameErrorsEventType.Appsflyer, "Error on SetAppsFlyerId", ex, null);
                Log.Log(LogLevel.Error, "GetAppsFlyerUID failed", ex);
            }
        }

        protected void OnConversionDataSuccessInternal(IDictionary<string, string> data)
        {
            // string.Join over the dictionary uses each KeyValuePair's ToString, which gives one
            // "[key, value]" line per entry. A null dictionary throws here, before anything is
            // stored.
            _eventStream.Write(
                EsEvents.AppsflyerInstallConvertionDataLoaded(_appsFlyerId,
                    string.Join(NewLine, data),
                    "login_async"
                    )
            );
            ConversionData = data;
            // The log format differs from the event: each pair becomes "key=value", joined with a
            // comma and space, so {a:1, b:2} gives "a=1, b=2".
            var kvPairsArray = data.Select(kv => kv.Key + "=" + kv.Value).ToArray();
            var kvString = String.Join(", ", kvPairsArray);
            Log.Info("Conversion data is received: " + kvString);
            // Only replaced when the subclass reports a first launch, so it keeps earlier
            // first-launch data across later calls that are not first launches.
            if (CheckFirstLaunch(data))
            {
                FirstLaunchConversionData = data;
            }
            // Raised after both properties are set, so subscribers that read them see the new
            // data.
            ConversionDataSuccess?.Invoke(ConversionData);
        }

        protected void OnConversionDataFailInternal(string paramString)
        {
            _eventStream.Write(EsEvents.AppsflyerInstallConversionFailure(_appsFlyerId, paramString));
            Log.Error("OnConversionDataFail: " + paramString);
        }

        protected void OnAppOpenAttributionInternal(IDictionary<string, string> paramMap)
        {
            _eventStream.Write(EsEvents.AppsflyerAppOpenAttribution(_appsFlyerId, String.Join(NewLine, paramMap)));
        }

        protected void OnAttributionFailureInternal(string paramString)
        {
            _eventStream.Write(EsEvents.AppsflyerAttributionFailure(_appsFlyerId, paramString));
        }

        public abstract bool CheckFirstLaunch(IDictionary<string, string> data);
    }
}
