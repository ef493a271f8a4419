/*
 * Reports the client's loading funnel to an event stream. Most public methods stamp an event with
 * the segmentation percent, the game's TotalTime in milliseconds and the shared id from
 * LoadingFunnelIdProvider, then route it through one of two private paths. SendLoadingEvent drops
 * events once LoadingComplete has been called, while SendEvent serves relogins, asset results,
 * errors and config sources, which are reported regardless. Because the stream arrives later than
 * the constructor's dependencies, SendEvent queues events until LateInitialize supplies it and
 * then flushes the queue in order. LoginComplete, ClientReady and the asset download pair keep
 * timestamps so later events can carry durations.
 */
using System;
using System.Collections.Generic;
using Core.Network;
using EventStream;
using Monosyne.Ext;
using Slots.Common.AppsFlyer;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Screen;
using JetBrains.Annotations;
using Slots.Common.Analytics.EventStreaming.Events;

namespace Slots.Common.Analytics.EventStreaming.Loading
{
    public class GameLoadingEventStream : IGameLoadingEventStream, IInstallSourceAwareSuccessor
    {
        /// <summary>
        /// Outcome of a bundle download, passed to AssetDownloadFinished. Each member carries a
        /// Value attribute with a readable label.
        /// </summary>
        public enum BundleStatus
        {
            [UsedImplicitly, Value("Successfully downloaded")] BundleSuccessStatus = 0,
            [UsedImplicitly, Value("Not modified")] BundleCachedStatus = 1,
            [UsedImplicitly, Value("Download failed")] BundleFailedStatus = 2,
            [UsedImplicitly, Value("Download canceled")] BundleCanceledStatus = 3
        }

        private readonly SlotsGame _game;
        private readonly IDynamicConfigController _dynamicConfigController;
        private readonly ILantavexDeviceInfo _deviceInfo;
        private IAppsFlyerService _appsFlyerService;
        private Network.IPlatformNetworkConnectionManager _networkManager;
        private IEventStream _eventStream;
        private INetworkStatusMonitor _networkStatusMonitor;
        private readonly ISegmentationClientController _segmentationClientController;

        private IInstallSourceAware _installSourceAware;

        /// <summary>
        /// Set by LateInitialize. Until then, every event routed through SendEvent is queued in
        /// _cachedEvents instead of being written.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Once LoadingComplete sets this, events sent through SendLoadingEvent are dropped. Events
        /// using SendEvent directly are not affected.
        /// </summary>
        private bool _loadingCompleted;
        private string _userServiceVersion;
        /// <summary>
        /// Game time in milliseconds when login or relogin completed. It stays 0 until
        /// LoginComplete runs, which matters for the delta in ClientReady.
        /// </summary>
        private int _loginCompleteTime;
        private int _clientReadyTimeMs;

        private readonly List<Event> _cachedEvents = new List<Event>();

        /// <summary>
        /// Start time in milliseconds per asset id. An entry is overwritten when the same id starts
        /// again, and entries are never removed.
        /// </summary>
        private Dictionary<string, int> _assetsDownloadStartTimes = new Dictionary<string, int>();


        public GameLoadingEventStream(
            SlotsGame game,
            IDynamicConfigController dynamicConfigController,
            ILantavexDeviceInfo deviceInfo,
            ISegmentationClientController segmentationClientController)
        {
            _game = game;
            _dynamicConfigController = dynamicConfigController;
            _deviceInfo = deviceInfo;
            _segmentationClientController = segmentationClientController;
        }

        /// <summary>
        /// Second initialization step, called once the event stream and network services exist.
        /// _initialized is set before the flush so that SendEvent writes each cached event instead
        /// of adding it back to the list being iterated.
        /// </summary>
        public void LateInitialize(
            IEventStream eventStream,
            INetworkStatusMonitor networkStatusMonitor,
            IAppsFlyerService appsFlyerService,
            Network.IPlatformNetworkConnectionManager networkConnectionManager)
        {
            _eventStream = eventStream;
            _networkStatusMonitor = networkStatusMonitor;
            _appsFlyerService = appsFlyerService;
            _networkManager = networkConnectionManager;
            _initialized = true;

            SendCachedEvents();
        }

        /// <summary>
        /// Reads _eventStream.ConfigSource, so LateInitialize must have run before this; the events
        /// themselves still go through SendEvent.
        /// </summary>
        public void TrackConfigStatues()
        {
            SendEvent(EsEventsInternal.ConfigSource("dynamic_config", _dynamicConfigController.ConfigSource.ToString()));
            SendEvent(EsEventsInternal.ConfigSource("event_stream_config", _eventStream.ConfigSource.ToString()));
        }

        public void AutofacReady()
        {
            SendLoadingEvent(
                EsEvents.AutofacReady(
                    _segmentationClientController.GetClientPercent(),
                    (long) _game.TotalTime.TotalMilliseconds,
                    LoadingFunnelIdProvider.GetLoadingFunnelId(),
                    _deviceInfo.SystemArchitecture));
        }

        public void ApplicationStarted()
        {
            SendLoadingEvent(
                EsEvents.ApplicationStarted(
                    _segmentationClientController.GetClientPercent(),
                    (long) _game.TotalTime.TotalMilliseconds,
                    LoadingFunnelIdProvider.GetLoadingFunnelId(),
                    _deviceInfo.SystemArchitecture));
        }

        public void DynamicConfigLoaded(string version)
        {
            SendLoadingEvent(
                EsEvents.DynamicConfigLoaded(
                    _segmentationClientController.GetClientPercent(),
                    (long) _game.TotalTime.TotalMilliseconds,
                    LoadingFunnelIdProvider.GetLoadingFunnelId(),
                    version,
                    _deviceInfo.SystemArchitecture));
        }

        public void PreLobbyLoad()
        {
            SendLoadingEvent(EsEvents.PrelobbyLoad(
                _segmentationClientController.GetClientPercent(),
                (long) _game.TotalTime.TotalMilliseconds,
                _deviceInfo.Gaid));
        }

        public void LoginRequestSent()
        {
            SendLoadingEvent(
                EsEvents.LoginRequestSent(
                    _segmentationClientController.GetClientPercent(),
                    (long) _game.TotalTime.TotalMilliseconds,
                    LoadingFunnelIdProvider.GetLoadingFunnelId(),
                    _deviceInfo.Gaid));
        }

        /// <summary>
        /// Reads _appsFlyerService and _networkManager directly, so LateInitialize must have run
        /// before this, even though the resulting event could otherwise be queued.
        /// </summary>
        public void LoginComplete(string userServiceVersion, bool isReconnecting, bool soundsEnabled)
        {
            _userServiceVersion = userServiceVersion;
            // The cast truncates fractional milliseconds. ClientReady reuses the stored value to
            // measure login-to-ready time.
            _loginCompleteTime = (int) _game.TotalTime.TotalMilliseconds;

            // Bytes are converted to gibibytes and rounded to two places: 6000000000 / 1073741824
            // = 5.587…, giving "5.59 Gb".
            var ram = $"{Math.Round((double) _deviceInfo.RamTotal / Math.Pow(1024, 3), 2)} Gb";
            var resolution = $"{_game.GameView.CurrentDisplayMode.Size:x}";
            // Falls back to "not available" when SetInstallSourceAware has not been called.
            var installSource = _installSourceAware != null ? _installSourceAware.GetInstallSource() : "not available";
            var soundsState = soundsEnabled ? "ON" : "OFF";

            // A relogin goes through SendEvent, so it is still reported after LoadingComplete. A
            // first login uses SendLoadingEvent and is dropped once loading has completed.
            if (isReconnecting)
            {
                SendEvent(
                    EsEvents.ReloginComplete(
                        _segmentationClientController.GetClientPercent(),
                        _loginCompleteTime,
                        LoadingFunnelIdProvider.GetLoadingFunnelId(),
                        _deviceInfo.SystemArchitecture,
                        _userServiceVersion,
                        _deviceInfo.Gaid,
                        _appsFlyerService.AppsFlyerId,
                        ram,
                        resolution,
                        installSource,
                        soundsState,
                        _networkManager.GetNetworkType()));
            }
            else
            {
                SendLoadingEvent(
                    EsEvents.LoginComplete(
                        _segmentationClientController.GetClientPercent(),
                        _loginCompleteTime,
                        LoadingFunnelIdProvider.GetLoadingFunnelId(),
                        _deviceInfo.SystemArchitecture,
                        _userServiceVersion,
                        _deviceInfo.Gaid,
                        _appsFlyerService.AppsFlyerId,
                        ram,
                        resolution,
                        installSource,
                        soundsState,
                        _networkManager.GetNetworkType()));
            }
        }

        public void LoginTracked()
        {
            SendLoadingEvent(
                EsEvents.LoginTracked(
                    _segmentationClientController.GetClientPercent(),
                    (long) _game.TotalTime.TotalMilliseconds,
                    LoadingFunnelIdProvider.GetLoadingFunnelId(),
                    _deviceInfo.Gaid));
        }

        public void ClientReady(string source)
        {
            // Stored for the login-to-ready delta below: login at 12000 ms and ready at 15500 ms
            // gives 3500, and if LoginComplete never ran the delta equals the full elapsed time.
            // The method also reads _networkStatusMonitor, which LateInitialize sets.
            _clientReadyTimeMs = (int) _game.TotalTime.TotalMilliseconds;

            SendLoadingEvent(
                EsEvents.ClientReady(
                    _segmentationClientController.GetClientPercent(),
                    _networkStatusMonitor.Status.ToString(),
                    _deviceInfo.ResourcesSize.Height,
                    _game.DeviceScreen.SceneAspectRatio.Type.String(),
                    _clientReadyTimeMs,
                    _clientReadyTimeMs - _loginCompleteTime,
                    LoadingFunnelIdProvider.GetLoadingFunnelId(),
                    _deviceInfo.SystemArchitecture,
                    _userServiceVersion,
                    _deviceInfo.RamTotal.ToShortenedBytesString(),
                    source));
        }

        public void LoginPreloadCompleted()
        {
            SendLoadingEvent(
                EsEvents.LoginPreloadCompleted(
                    _segmentationClientController.GetClientPercent(),
                    (long) _game.TotalTime.TotalMilliseconds,
                    LoadingFunnelIdProvider.GetLoadingFunnelId(),
                    _deviceInfo.SystemArchitecture));
        }


        /// <summary>
        /// Only records the start time. Nothing is sent until AssetDownloadFinished is called with
        /// the same id.
        /// </summary>
        public void AssetDownloadStarted(string id)
        {
            _assetsDownloadStartTimes[id] = (int) _game.TotalTime.TotalMilliseconds;
        }

        public void AssetDownloadFinished(string id, BundleStatus status, int size = 0)
        {
            // Stays 0 when no start was recorded for this id. Otherwise a start at 2000 ms and a
            // finish at 2750 ms give 750.
            double loadingDuration = 0;
            var currentTime = (int) _game.TotalTime.TotalMilliseconds;

            if (_assetsDownloadStartTimes.TryGetValue(id, out var startTime))
            {
                loadingDuration = currentTime - startTime;
            }

            // Sent through SendEvent, so asset results are reported even after LoadingComplete.
            SendEvent(
                EsEvents.AssetsReady(
                    _segmentationClientController.GetClientPercent(),
                    currentTime,
                    LoadingFunnelIdProvider.GetLoadingFunnelId(),
                    id,
                    size,
                    loadingDuration,
                    status.String()));
        }

        public void InappsClosed()
        {
            SendLoadingEvent(
                EsEvents.InappsClosed(
                    _segmentationClientController.GetClientPercent(),
                    (long) _game.TotalTime.TotalMilliseconds,
                    LoadingFunnelIdProvider.GetLoadingFunnelId()));
        }

        /// <summary>
        /// Only sets the flag. Events queued before LateInitialize are still flushed later, because
        /// the flush uses SendEvent.
        /// </summary>
        public void LoadingComplete()
        {
            _loadingCompleted = true;
        }

        public void LoginScreenShown(bool forced)
        {
            SendLoadingEvent(
                EsEvents.LoginScreenShown(
                    _segmentationClientController.GetClientPercent(),
                    (long) _game.TotalTime.TotalMilliseconds,
                    LoadingFunnelIdProvider.GetLoadingFunnelId(),
                    forced));
        }

        public void LoginModeSelected(string loginType, bool forced)
        {
            SendLoadingEvent(
                EsEvents.InitialUserLoginModeSelection(
                    _segmentationClientController.GetClientPercent(),
                    (long) _game.TotalTime.TotalMilliseconds,
                    LoadingFunnelIdProvider.GetLoadingFunnelId(),
                    loginType,
                    forced));
        }

        public void WelcomeBonusCollected(long balance, string source)
        {
            // Writes straight to _eventStream, skipping both the pre-initialization queue and the
            // loading-complete filter, so it depends on LateInitialize having run.
            _eventStream.Write(EsEvents.WelcomeBonusCollected(
                (long)_game.TotalTime.TotalMilliseconds,
                LoadingFunnelIdProvider.GetLoadingFunnelId(),
                balance.ToString(),
                source
            ));
        }

        /// <summary>
        /// Reported at any time through SendEvent, unlike LoadingErrorStart.
        /// </summary>
        public void LoadingError(string errorDescription, string additionalData)
        {
            SendEvent(
                EsEvents.LoadingError(
                    _segmentationClientController.GetClientPercent(),
                    (long) _game.TotalTime.TotalMilliseconds,
                    LoadingFunnelIdProvider.GetLoadingFunnelId(),
                    errorDescription,
                    additionalData));
        }

        public void LoadingErrorStart(string errorDescription, string additionalData)
        {
            // Reports errors only during the first 60000 ms (one minute) of game time; later calls
            // are silently ignored.
            if (_game.TotalTime.TotalMilliseconds < 60000)
            {
                SendEvent(
                    EsEvents.LoadingError(
                        _segmentationClientController.GetClientPercent(),
                        (long) _game.TotalTime.TotalMilliseconds,
                        LoadingFunnelIdProvider.GetLoadingFunnelId(),
                        errorDescription,
                        additionalData));
            }
        }

        /// <summary>
        /// The list is not cleared after the flush. Nothing adds to it once _initialized is true.
        /// </summary>
        private void SendCachedEvents()
        {
            foreach (var cachedEvent in _cachedEvents)
            {
                SendEvent(cachedEvent);
            }
        }

        /// <summary>
        /// Gate for loading-funnel events. The _loadingCompleted check happens when the event is
        /// created, not when a queued event is flushed.
        /// </summary>
        private void SendLoadingEvent(Event esEvent)
        {
            if (_loadingCompleted)
            {
                return;
            }

            SendEvent(esEvent);
        }

        /// <summary>
        /// Single write path for queued events: before LateInitialize they accumulate in call
        /// order, and afterwards they go directly to the stream.
        /// </summary>
        private void SendEvent(Event esEvent)
        {
            if (!_initialized)
            {
                _cachedEvents.Add(esEvent);
                return;
            }

            _eventStream.Write(esEvent);
        }

        /// <summary>
        /// Can be called at any time; LoginComplete reads the value at the moment it runs.
        /// </summary>
        public void SetInstallSourceAware(IInstallSourceAware installSourceAware)
        {
            _installSourceAware = installSourceAware;
        }
    }
}
