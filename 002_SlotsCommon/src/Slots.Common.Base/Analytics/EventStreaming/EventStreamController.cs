/*
 * Collects analytics events from the game and feeds them to the EventStream library once a
 * configuration is available. Events written before that are held in a thread-safe queue and
 * replayed in arrival order as soon as a stream exists. Startup has two stages:
 * EarlyInitializeAsync builds the stream from a cached or local config, and InitializeAsync later
 * fetches the server config and swaps in a new stream that reuses the same ambient context and
 * dispatcher. Every configuration is the chosen config merged over an internal bundled file, and
 * the ambient context supplies per-event fields such as user, session, device and level group.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Core;
using Core.Storage;
using EventStream;
using EventStream.Configuration;
using EventStream.Dispatchers;
using Monosyne.Storage;
using Slots.Common.Analytics.EventStreaming.Enums;
using Slots.Common.Analytics.EventStreaming.Events;
using Slots.Common.API;
using Slots.Common.Authentication.Flow;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.FeatureChecker;
using Slots.Common.Managers.TotalRewardSocial;
using UserService.Authentication;
using XLog;

namespace Slots.Common.Analytics.EventStreaming
{
    public class EventStreamController : IEventStream
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(EventStreamController));
        private const string EventstreamDynamicconfigRescourceType = "es_config";
        private const string EventstreamConfigFileName = "EventStreamConfig.json";
        private const string EventstreamConfigInternalFileName = "EventStreamConfigInternal.json";

        /// <summary>
        /// Holds events written while no stream exists; BlockingCollection uses a ConcurrentQueue
        /// by default, so draining returns them first in, first out.
        /// </summary>
        private readonly BlockingCollection<Event> _preinitializeEvents = new BlockingCollection<Event>();
        /// <summary>
        /// Reference point for ElapsedTime, taken when the controller is constructed.
        /// </summary>
        private readonly DateTime _startTime = DateTime.UtcNow;
        /// <summary>
        /// Inclusive level ranges whose 1-based position is the level group; neighbouring ranges
        /// share an end value and GetUserLevelGroup takes the first match, so level 10 falls in
        /// group 1 and level 20 in group 2.
        /// </summary>
        private readonly List<(int, int)> _userLevelGroup = new List<(int, int)>
        {
            (1, 10),
            (10, 20),
            (20, 40),
            (40, 60),
            (60, 100),
            (100, 200),
            (200, 500),
            (500, int.MaxValue)
        };

        private readonly IFileSystem _fileSystem;
        private readonly ILantavexDeviceInfo _deviceInfo;
        private readonly IGameSession _gameSession;
        private readonly IDeviceGuidProvider _guidProvider;
        private readonly Func<ITrsController> _trsControllerFunc;
        private readonly IConsistentKeyValueStorage _consistentKeyValueStorage;
        private readonly Func<AssetsPhpApi> _assetsPhpApiFunc;
        private readonly EventSender _eventSender;
        private readonly ICachedConfigController _cachedConfigController;
        private readonly IDynamicConfig _dynamicConfig;
        private readonly VersionUpdateStatus _versionUpdateStatus;
        private readonly Func<ILobbyV2Checker> _lobbyV2CheckerFunc;
        private readonly IBrowserInfoAwarener _browserInfo;
        private readonly string _technologyTypeName;

        private EventStream.IEventStream _eventStream;
        private AmbientContext _ambientContext;
        private BufferingEventDispatcher _dispatcher;
        /// <summary>
        /// Goes from NotInitialized to EarlyInitialize to FullInitialize; InitializeAsync can also
        /// move straight from NotInitialized to FullInitialize.
        /// </summary>
        private InitializationState _initializationState = InitializationState.NotInitialized;

        private ITrsController _trsController;
        /// <summary>
        /// Resolved from the factory on first access, which happens only when the user tier func
        /// runs.
        /// </summary>
        private ITrsController TrsController => _trsController ?? (_trsController = _trsControllerFunc.Invoke());

        /// <summary>
        /// Records where the last loaded configuration came from; ParseServerConfig overwrites it
        /// with IncludedInBuild when the server returned nothing.
        /// </summary>
        public EventStreamSource ConfigSource { get; set; }

        public EventStreamController
        (
            ILantavexDeviceInfo deviceInfo,
            IGameSession gameSession,
            UserSettings userSettings,
            Monosyne.Game game,
            Func<ITrsController> trsControllerFunc,
            IConsistentKeyValueStorage consistentKeyValueStorage,
            Func<AssetsPhpApi> assetsPhpApiFunc,
            EventSender eventSender,
            ICachedConfigController cachedConfigController,
            IDeviceGuidProvider guidProvider,
            IDynamicConfig dynamicConfig,
            VersionUpdateStatus versionUpdateStatus,
            Func<ILobbyV2Checker> lobbyV2CheckerFunc,
            IBrowserInfoAwarener browserInfo,
            ApplicationTechnologyType technologyType)
        {
            _fileSystem = game.Platform.FileSystem;
            _deviceInfo = deviceInfo;
            _gameSession = gameSession;
            _trsControllerFunc = trsControllerFunc;
            _consistentKeyValueStorage = consistentKeyValueStorage;
            _assetsPhpApiFunc = assetsPhpApiFunc;
            _eventSender = eventSender;
            _cachedConfigController = cachedConfigController;
            _guidProvider = guidProvider;
            _dynamicConfig = dynamicConfig;
            _versionUpdateStatus = versionUpdateStatus;
            _lobbyV2CheckerFunc = lobbyV2CheckerFunc;
            _browserInfo = browserInfo;
            _technologyTypeName = technologyType.ToString();
        }

        private void InitializeService(EventsConfiguration eventStreamConfiguration)
        {
            // A stream is built here at most once; InitializeAsync replaces an existing stream
            // itself rather than coming back through this method.
            if (_eventStream != null)
            {
                return;
            }

            try
            {
                _dispatcher = new BufferingEventDispatcher(_eventSender) {MaxQueueSize = 1};

                _ambientContext = new AmbientContext();
                UpdateUserSeed(_ambientContext);
                // Keeps the seed current whenever the game session reports new session info.
                _gameSession.SessionInfoUpdated += () => UpdateUserSeed(_ambientContext);


                _eventStream = new EventStream.EventStream(
                    _ambientContext,
                    _dispatcher,
                    new EventStreamSettings(),
                    eventStreamConfiguration);

                // Ambient values are set after the stream is created, on the same context object
                // the stream already holds.
                SetVariables(_ambientContext);
            }
            catch (Exception e)
            {
                // A failure is only logged; if it happens before _eventStream is assigned, Write
                // keeps queuing events.
                Log.Warn("Event stream not Initialize", e);
            }
        }

        private void UpdateUserSeed(AmbientContext ambientContext)
        {
            if (_gameSession.SessionInfo != null)
            {
                // The seed is the last two decimal digits of the user id, so userDbId 12345 gives
                // 45; with no SessionInfo the previous seed stays.
                ambientContext.UserSeed = (int) (_gameSession.SessionInfo.userDbId % 100);
            }
        }

        /// <summary>
        /// Whole seconds since ConstantsAndOverrides.UnixTime; the cast drops any fraction.
        /// </summary>
        public static ulong UnixTimeNow => (ulong)(DateTime.UtcNow - ConstantsAndOverrides.UnixTime).TotalSeconds;

        public static string UnixTimeNowString => UnixTimeNow.ToString("F0", CultureInfo.InvariantCulture);

        /// <summary>
        /// Milliseconds since this controller was constructed, formatted with the invariant
        /// culture.
        /// </summary>
        public string ElapsedTime => (DateTime.UtcNow - _startTime).TotalMilliseconds.ToString(CultureInfo.InvariantCulture);

        private ulong TimeNowInMilliseconds => (ulong) (DateTime.UtcNow - ConstantsAndOverrides.UnixTime).TotalMilliseconds;

        public async Task EarlyInitializeAsync()
        {
            // Runs only from the first state, so a second call, or a call after InitializeAsync
            // has finished, does nothing.
            if (_initializationState != InitializationState.NotInitialized)
            {
                return;
            }

            _cachedConfigController.RegisterConfigAsync();

            // Uses the cached copy or the local file; if no config comes back, the state stays
            // NotInitialized and events keep queuing.
            var eventsConfiguration = await GetEventsConfigurationAsync(EventStreamSource.IncludedInBuild);
            if (eventsConfiguration != null)
            {
                InitializeService(eventsConfiguration);
                _initializationState = InitializationState.EarlyInitialize;
                // Replays the queued events into the newly built stream.
                SendPreinitializeEvents();
            }
        }

        public async Task InitializeAsync()
        {
            // Only a completed full initialization returns early; after an early start this still
            // goes on to fetch the server config.
            if (_initializationState == InitializationState.FullInitialize)
            {
                return;
            }
            var eventStreamSource = EventStreamSource.Server;
            var eventsConfiguration = await GetEventsConfigurationAsync(eventStreamSource);
            if (eventsConfiguration != null)
            {
                if (_eventStream == null)
                {
                    InitializeService(eventsConfiguration);
                    SendPreinitializeEvents();
                }
                else
                {
                    // Writes after the swap reach the stream built from the fresh config; the
                    // previous stream, which shares the same context and dispatcher, is flushed
                    // afterwards.
                    var prevEventStream = _eventStream;
                    _eventStream = new EventStream.EventStream(
                        _ambientContext,
                        _dispatcher,
                        new EventStreamSettings(),
                        eventsConfiguration);
                    prevEventStream.Flush();
                }

                // Reached only when a configuration was produced; on null the state is left as it
                // was, so a later call tries again.
                _initializationState = InitializationState.FullInitialize;
            }
            Log.Info($"ConfigSource: {ConfigSource.ToString()}");
        }

        private async Task<EventsConfiguration> GetEventsConfigurationAsync(EventStreamSource eventStreamSource)
        {
            EventsConfiguration config = null;
            try
            {
                // Set before loading; the Server branch and ParseServerConfig may overwrite it.
                ConfigSource = eventStreamSource;

                switch (eventStreamSource)
                {
                    case EventStreamSource.IncludedInBuild:
                        // A cached config is used before the local file, and either string then
                        // goes through the same parsing and merging as a server config.
                        var cached = await _cachedConfigController.LoadCachedConfig() ?? LocalConfigLoader.LoadConfig(_fileSystem, EventstreamConfigFileName);
                        config = await GetConfig(cached);
                        break;
                    case EventStreamSource.IncludedInBuildAsUserChoice:
                        // Skips the cache and reads the local file directly.
                        var localStorageConfig = LocalConfigLoader.LoadConfig(_fileSystem, EventstreamConfigFileName);
                        config = await GetConfig(localStorageConfig);
                        break;
                    case EventStreamSource.Server:
                    case EventStreamSource.None:
                        // None is handled like Server and recorded as Server.
                        ConfigSource = EventStreamSource.Server;
                        var serverConfig = await GetEventStreamConfigFromServer();
                        config = await GetConfig(serverConfig);
                        break;
                }
            }
            catch (Exception e)
            {
                // Any failure yields a null config, which both initialize methods treat as not
                // ready and leave their state unchanged.
                Log.Warn($"Event stream config not loaded", e);
            }

            return config;
        }

        private void SetVariables(AmbientContext ambientContext)
        {
            ambientContext.SetAppVersion(_deviceInfo.ApplicationVersion);
            ambientContext.SetClientRuntimeGuidFunc(() => _guidProvider.GetDeviceGuid());
            // The func setters take delegates, so values such as the timestamp, session and
            // balance are read each time the library invokes them, not fixed at this point.
            ambientContext.SetClientTimestampFunc(() => TimeNowInMilliseconds.ToString());
            ambientContext.SetClientTypeFunc(() => (int)_gameSession.ClientType);
            ambientContext.SetDeviceName(_deviceInfo.DeviceModel);
            // Reports "NA" when StageName is null.
            ambientContext.SetEnvironmentFunc(() => _dynamicConfig.StageName ?? "NA");
            ambientContext.SetOsName(_deviceInfo.OsName);
            ambientContext.SetOsVersion(_deviceInfo.OsVersion);
            ambientContext.SetPlatformType(_deviceInfo.PlatformName);
            // Session id and user id come back as empty strings while there is no SessionInfo.
            ambientContext.SetSessionIdFunc(() => _gameSession.SessionInfo != null ? _gameSession.SessionInfo.sessionId : string.Empty);
            ambientContext.SetStartType(_versionUpdateStatus.AppStartType.ToString());
            ambientContext.SetTechName(_technologyTypeName);
            // Divides by 1024 * 1024 and rounds, so 3221225472 gives 3072.
            ambientContext.SetTotalRamMb((int) Math.Round(_deviceInfo.RamTotal / (1024.0 * 1024)));
            ambientContext.SetUserBalanceFunc(() => _gameSession.CurrentCoins);
            ambientContext.SetUserIdFunc(()=>_gameSession.SessionInfo != null ? _gameSession.SessionInfo.userDbId.ToString(CultureInfo.InvariantCulture) : string.Empty);
            ambientContext.SetUserLevelFunc(()=> _gameSession.UserLevel != null ? _gameSession.UserLevel.level.ToString(CultureInfo.InvariantCulture) : string.Empty);
            ambientContext.SetUserTierFunc(() => (int)TrsController.CurrentStatus);
            ambientContext.SetUserXpFunc(() => (long) _gameSession.ExperienceController.CurrentExperience);
            ambientContext.SetLobbyVersionFunc(GetLobbyVersion);
            ambientContext.SetUserLevelGroupFunc(GetUserLevelGroup);
            ambientContext.SetBrowserTypeFunc(()=>_browserInfo.BrowserType);
            ambientContext.SetBrowserVersionFunc(()=>_browserInfo.BrowserVersion);
        }

        /// <summary>
        /// Returns the 1-based index of the first range that contains the level: level 45 matches
        /// (40, 60) at index 3 and returns 4, while no level, or a level below 1, gives 0.
        /// </summary>
        private int GetUserLevelGroup()
        {
            if (_gameSession.UserLevel == null)
            {
                return 0;
            }

            for (var i = 0; i < _userLevelGroup.Count; i++)
            {
                if (_gameSession.UserLevel.level >= _userLevelGroup[i].Item1 && _gameSession.UserLevel.level <= _userLevelGroup[i].Item2)
                {
                    return i + 1;
                }
            }

            return 0;
        }

        private string GetLobbyVersion()
        {
            return _lobbyV2CheckerFunc.Invoke().LobbyVersion;
        }

        private async Task<string> GetEventStreamConfigFromServer()
        {
            try
            {
                // A successful download is passed to the cache controller before it is returned.
                var config = await _assetsPhpApiFunc.Invoke().GetEventStreamConfig().ConfigureAwait(false);
                await _cachedConfigController.CacheConfigAsync(config);
                return config;
            }
            catch (AppException e)
            {
                Log.Error($"Error while loading event stream config:", e);
                return string.Empty;
            }
        }

        private async Task<EventsConfiguration> GetConfig(string config)
        {
            // Every configuration, whatever its source, is merged with the internal file bundled
            // with the app.
            var serverConfig = await ParseServerConfig(config);
            var internalConfig = ParseInternalConfig();

            return new EventsConfiguration(ConcatDictionaries(internalConfig.AllEvents, serverConfig.AllEvents),
                ConcatDictionaries(internalConfig.AmbientFieldDefinitions, serverConfig.AmbientFieldDefinitions));
        }

        /// <summary>
        /// Server entries win on shared keys and internal entries fill only the missing ones, so
        /// server {a, b} with internal {b, c} gives a and b from the server and c from the internal
        /// file; filtering first keeps ToDictionary from meeting a duplicate key.
        /// </summary>
        private static Dictionary<string, T> ConcatDictionaries<T>(
            IDictionary<string, T> internalConfig,
            IDictionary<string, T> serverConfig)
        {
            return serverConfig
                .Concat(internalConfig.Where(kvp => !serverConfig.ContainsKey(kvp.Key)))
                .ToDictionary(x => x.Key, x => x.Value);
        }

        private EventsConfiguration ParseInternalConfig()
        {
            using (var internalStream = LocalConfigLoader.OpenStream(_fileSystem, EventstreamConfigInternalFileName))
            {
                var parser = new ConfigParser(internalStream);
                var config = parser.ReadFullConfig();
                return config;
            }
        }

        private async Task<EventsConfiguration> ParseServerConfig(string config)
        {
            Stream stream;
            if (string.IsNullOrEmpty(config))
            {
                // An empty string means there is no server config, so the source is reported as
                // IncludedInBuild and the cached copy, or else the asset file, is parsed instead.
                ConfigSource = EventStreamSource.IncludedInBuild;

                var cachedConfigString = await _cachedConfigController.LoadCachedConfig();
                if (!string.IsNullOrEmpty(cachedConfigString)) 
                {
                    stream = new MemoryStream(Encoding.UTF8.GetBytes(cachedConfigString));
                }
                else 
                {
                    stream = _fileSystem.AssetStorage.OpenStream(EventstreamConfigFileName);
                }
            }
            else
            {
                stream = new MemoryStream(Encoding.UTF8.GetBytes(config));
            }

            try
            {
                // The stream is disposed whichever branch opened it.
                using (stream)
                {
                    var parser = new ConfigParser(stream);
                    return parser.ReadFullConfig();
                }
            }
            catch (Exception e)
            {
                Log.Warn($"Error while parsing event stream config:", e);
                // Text that fails to parse falls back to the config file in asset storage; a
                // failure there propagates to the caller.
                using (var fallbackStream = _fileSystem.AssetStorage.OpenStream(EventstreamConfigFileName))
                {
                    var parser = new ConfigParser(fallbackStream);
                    return parser.ReadFullConfig();
                }
            }
        }

        public void Write(Event eventInfo)
        {
            try
            {
                if (_eventStream != null)
                {
                    // The returned task is not awaited, so Write returns before the library
                    // finishes and only exceptions thrown synchronously reach the catch below.
                    _eventStream.SendAsync(eventInfo);
                }
                else
                {
                    // Held until an initialization step builds a stream and calls
                    // SendPreinitializeEvents.
                    _preinitializeEvents.Add(eventInfo);
                    Log.Warn($"Event stream tries to send event before initializing");
                }
            }
            catch (Exception e)
            {
                Log.Error($"Unhandled exception in EventStream lib", e);
            }
        }

        private void SendPreinitializeEvents()
        {
            if (_eventStream == null || _preinitializeEvents.Count <= 0)
            {
                return;
            }

            // TryTake does not block, so the loop ends as soon as the queue is empty.
            while (_preinitializeEvents.TryTake(out var eventInfo))
            {
                _eventStream.SendAsync(eventInfo);
            }
        }

        private enum InitializationState
        {
            NotInitialized,
            EarlyInitialize,
            FullInitialize
        }
    }
}
