/*
 * Sends analytics events through an event-streaming library, attaching a shared set of session and
 * device fields to each. The constructor only stores dependencies. Init must run first to build
 * the dispatcher and streaming service and register the field providers, and LoadConfig, which
 * uses that service, should follow it. The config comes from a URL chosen by device resolution,
 * and an empty or unparseable download falls back to a local file. Until the service exists, Write
 * parks events in a blocking collection, and the next Write after Init flushes them. Init,
 * LoadConfig and Write each catch and log their own exceptions.
 */
using System;
using System.Threading.Tasks;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using System.Globalization;
using EventStreaming;
using System.IO;
using System.Net.Http;
using Monosyne.Storage;
using XLog;

namespace Slots.Common.Analytics.EventStreaming
{
    public class EventStream : IEventStream
    {
        private const string EVENTSTREAM_DYNAMICCONFIG_RESCOURCE_TYPE = "es_config";
        private const string EVENTSTREAM_CONFIG_FILE_NAME = "EventStreamConfig.json";
        /// <summary>
        /// Config download timeout in milliseconds; 5000 ms is 5 seconds.
        /// </summary>
        private const int TIMEOUT_TO_DOWNLOAD_EVENSTREAM_CONFIG = 5000;

        private readonly Core.Http.HttpClientFactory _httpClientFactory;

        /// <summary>
        /// Null until Init creates the service; Write uses this to decide between sending and
        /// queueing.
        /// </summary>
        private IEventStreaming _eventStreaming;

        /// <summary>
        /// Holds events written before Init; they are drained after the next event that Write sends
        /// directly.
        /// </summary>
        private readonly IBlockingCollection<ESEventBase> _preinitializeEvents;
        private readonly IFileSystem _fileSystem;
        private readonly Func<string> _trsFunc;
        private readonly IDeviceInfo _deviceInfo;
        private readonly IGameSession _gameSession;
        private readonly UserSettings _userSettings;
        private readonly Network.IUriResolver _uriResolver;

        /// <summary>
        /// Captured once at construction; ElapsedTime and time_elapsed_ms measure from here.
        /// </summary>
        private readonly DateTime _startTime = DateTime.UtcNow;

        private static readonly Logger Log = LogManager.Default.GetLogger(typeof(EventStream).Name);

        public EventStream(
                Core.Http.HttpClientFactory httpClientFactory, 
                IDeviceInfo deviceInfo, 
                IGameSession gameSession, 
                UserSettings userSettings, 
                Network.IUriResolver uriResolver,
                IFileSystem gameFileSystem,
                Func<string> trsFunc)
        {
            _httpClientFactory = httpClientFactory;
            _fileSystem = gameFileSystem;
            _trsFunc = trsFunc;
            _preinitializeEvents = BlockingCollectionHelper.Provider.CreateCollection<ESEventBase>();
            _deviceInfo = deviceInfo;
            _gameSession = gameSession;
            _userSettings = userSettings;
            _uriResolver = uriResolver;
        }

        public void Init()
        {
            try
            {
                var eventDispatcher = new EventDispatcher(new EventSender(_httpClientFactory), new EventModelFormatter(),
                    new MemoryStream());
                _eventStreaming = new EventStreamingService(eventDispatcher) { DispatchSize = 1 };

                // If registering variables throws, the service is already assigned, so Write will
                // still send rather than queue.
                SetVariables(_deviceInfo, _gameSession, _userSettings, _trsFunc);
            }
            catch (Exception ex)
            {
                Log.Warn("Event stream not Initialize", ex);
            }
        }

        public ulong UnixTimeNow
        {
            // Whole seconds since ConstantsAndOverrides.UnixTime; the cast to ulong drops the
            // fraction, so 12.9 seconds becomes 12.
            get { return (ulong)((DateTime.UtcNow - ConstantsAndOverrides.UnixTime).TotalSeconds); }
        }

        public string UnixTimeNowString
        {
            // F0 with the invariant culture gives plain digits with no separators or decimals.
            get { return UnixTimeNow.ToString("F0", CultureInfo.InvariantCulture); }
        }

        public string ElapsedTime
        {
            // Milliseconds since construction, formatted invariantly and possibly with a
            // fractional part such as 1534.2.
            get { return ((DateTime.UtcNow - _startTime).TotalMilliseconds).ToString(CultureInfo.InvariantCulture); }
        }

        private ulong TimeNowInMilliseconds
        {
            // Same reference point as UnixTimeNow but in whole milliseconds; feeds
            // client_timestamp.
            get { return (ulong)((DateTime.UtcNow - ConstantsAndOverrides.UnixTime).TotalMilliseconds); }
        }

        /// <summary>
        /// Fetches and applies the remote config; if Init has not assigned the service, Configure
        /// throws and the error is only logged.
        /// </summary>
        public async Task LoadConfig()
        {
            try
            {
                // An empty URL from GetConfigUrl makes new Uri throw inside the download, which
                // then returns empty text and so sends GetConifg to the local file.
                var config = await GetEventStreamConfigFromServer(GetConfigUrl(_deviceInfo, _uriResolver)).ConfigureAwait(true);
                _eventStreaming.Configure(GetConifg(config));
            }
            catch (Exception ex)
            {
                Log.Warn("Event stream config not loaded", ex);
            }

        }

        /// <summary>
        /// Registers named providers for event fields. Each is a lambda, so its value is read when
        /// it is called, not at registration. Session fields yield an empty string while
        /// SessionInfo is null.
        /// </summary>
        private void SetVariables(IDeviceInfo deviceInfo, IGameSession gameSession, UserSettings userSettings, Func<string> trsFunc)
        {
            _eventStreaming.SetVariable("user_id", () =>
                {
                    if (gameSession.SessionInfo == null)
                        return "";
                    return gameSession.SessionInfo.userDbId.ToString(CultureInfo.InvariantCulture);
                });

            _eventStreaming.SetVariable("client_uid", () => deviceInfo.DeviceUniqueIdentifier);

            _eventStreaming.SetVariable("user_level", () =>
            {
                if (gameSession.UserLevel == null)
                    return "";
                return gameSession.UserLevel.level.ToString(CultureInfo.InvariantCulture);
            });

            _eventStreaming.SetVariable("client_type", () => ((int)gameSession.ClientType).ToString());

            _eventStreaming.SetVariable("session_id", () => gameSession.SessionInfo != null ? gameSession.SessionInfo.sessionId : "");

            _eventStreaming.SetVariable("user_sn_id", () => gameSession.SessionInfo != null ? gameSession.SessionInfo.userSnId : "");

            _eventStreaming.SetVariable("user_balance", () => gameSession.CurrentCoins.ToString());
            _eventStreaming.SetVariable("user_xp", () => ((ulong)gameSession.ExperienceController.CurrentExperience).ToString());
            _eventStreaming.SetVariable("user_tier", trsFunc);

            // The runtime GUID is only reported once a session exists, even though it comes from
            // user settings.
            _eventStreaming.SetVariable("client_runtime_guid", () => gameSession.SessionInfo != null ? userSettings.Guid : "");

            _eventStreaming.SetVariable("platform_type", () => deviceInfo.PlatformType.ToString());

            _eventStreaming.SetVariable("app_version", () => deviceInfo.ApplicationVersion);

            _eventStreaming.SetVariable("os_name", () => deviceInfo.OsName);

            _eventStreaming.SetVariable("os_version", () => deviceInfo.OsVersion);

            _eventStreaming.SetVariable("device_name", () => deviceInfo.DeviceName);

            _eventStreaming.SetVariable("client_timestamp", () => TimeNowInMilliseconds.ToString());

            _eventStreaming.SetVariable("time_elapsed_ms", () => ElapsedTime);

            _eventStreaming.SetVariable("user_level", () => gameSession.UserLevel == null ? "0" : gameSession.UserLevel.level.ToString());
        }

        /// <summary>
        /// Returns the response body, or an empty string when sending, reading or a timeout throws.
        /// </summary>
        private async Task<string> GetEventStreamConfigFromServer(string url)
        {
            var result = string.Empty;

            using (var httpClient = _httpClientFactory.Create())
            {
                try
                {
                    // Timeout has to be set before the first request is sent on this client.
                    httpClient.Timeout = TimeSpan.FromMilliseconds(TIMEOUT_TO_DOWNLOAD_EVENSTREAM_CONFIG);
                    httpClient.DefaultRequestHeaders.IfModifiedSince = new DateTimeOffset(DateTime.UtcNow);
                    var response = await httpClient.GetAsync(new Uri(url)).ConfigureAwait(true);
                    var configContent = await response.Content.ReadAsStringAsync().ConfigureAwait(true);

                    return configContent;
                }
                catch (Exception ex)
                {
                    Log.Error("Error while loading eventstream config:", ex);
                }
            };

            return result;
        }

        /// <summary>
        /// Parses the downloaded text, using the local file when the text is empty or fails to
        /// parse; if the local file also fails, that exception reaches LoadConfig's handler.
        /// </summary>
        private EventsConfig GetConifg(string config)
        {
            var eventParser = new EventConfigParser();

            if (string.IsNullOrEmpty(config))
                config = LocalConfigLoader.LoadConifg(_fileSystem, EVENTSTREAM_CONFIG_FILE_NAME);

            try
            { 
                var parsedConfig = eventParser.Parse(config);

                return parsedConfig;
            }
            catch (Exception ex)
            {
                Log.Warn("Error while parsing eventstream config:", ex);
                var parsedConfig = eventParser.Parse(LocalConfigLoader.LoadConifg(_fileSystem, EVENTSTREAM_CONFIG_FILE_NAME));

                return parsedConfig;
            }
        }
 
        /// <summary>
        /// Builds the asset URI from the lower-cased resource device type, the adjusted size, the
        /// es_config resource type and language eng; any failure returns an empty string.
        /// </summary>
        private static string GetConfigUrl(IDeviceInfo deviceInfo, Network.IUriResolver uriResolver)
        {
            try
            {
                var width = deviceInfo.ResourcesSize.Width;
                var height = deviceInfo.ResourcesSize.Height;
                // As we don't have config with resolution 1024x768 and configs with 1366x768 and 1024x768 have equivalent contents
                // we are changing resolution. As result there will be less requests for resolution, assets and as result bigger cache hit rate.
                if (width == 1024 && height == 768)
                {
                    width = 1366;
                    height = 768;
                }
                return uriResolver.GetAssetsBatchUri(
                    deviceInfo.ResourcesDeviceType.ToString().ToLower(), width, height, 
                    EVENTSTREAM_DYNAMICCONFIG_RESCOURCE_TYPE, "eng");
            }
            catch (Exception ex)
            {
                Log.Error("Error access to IUriResolver for eventstream config:", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Sends at once when the service exists and queues otherwise; library exceptions are
        /// logged and swallowed.
        /// </summary>
        public void Write(ESEventBase eventInfo)
        {
            try
            {
                if (_eventStreaming != null)
                {
                    _eventStreaming.SendEvent(eventInfo);

                    // Queued events are sent after the current one, so the current event goes out
                    // ahead of earlier queued ones.
                    ESEventBase preinitEvent;
                    // The Count check skips the drain loop when nothing was queued.
                    if(_preinitializeEvents.Count > 0)
                        while (_preinitializeEvents.TryTake(out preinitEvent))
                            _eventStreaming.SendEvent(preinitEvent);
                    
                }
                else
                {
                    // Events stay queued until a later Write runs after Init; if none does, they
                    // are never sent.
                    _preinitializeEvents.Add(eventInfo);
                    Log.Warn("Event stream tries to send event before initializing");
                }
            }
            catch (Exception ex)
            {
                Log.Error("Unhandled exception in EventStream lib", ex);
            }
        }
    }
}
