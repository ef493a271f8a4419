/*
 * Plays an HLS or DASH stream through a platform video player node, choosing the protocol from the
 * URL extension, and offers the same events and play/replay counters as the buffered view.
 * LoadAsync sets the source, initializes this node, and waits up to InitDelay ms for the first
 * frame. OnFrameAvailable ends that wait by completing a task source and cancelling the delay,
 * while OnMediaFailed cancels the delay. After the first frame it subscribes to end and failure
 * events, reads the duration, sizes the frame, and saves the user's sound setting before forcing
 * sound on. A replay seeks to zero instead of reloading.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Video;
using Slots.Common.DeviceInfo;
using Slots.Common.Utils;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer
{
    public class HlsVideoView : ContainerNode, IVideoView
    {
        private const int DefaultInitDelay = 5000; // ms
        private const string HlsExtension = ".m3u8";
        private const string DashExtension = ".mpd";

        private readonly IVideoPlayerEventStream _videoPlayerEventStream;

        public event Action OnVideoEnded;
        public event Action<string> OnVideoFailed;
        public event Action OnVideoCorrupted;
        public event Action<long> OnTimerUpdated;

        public bool Initialized { get; private set; }

        protected VideoPlayerNode VideoStreamingObject;
        protected static Logger Log = LogManager.Default.GetLogger(nameof(HlsVideoView));
        private readonly UserSettings _userSettings;
        private SoundsInSetting _soundsInSetting;
        private string _videoUrl = string.Empty;
        /// <summary>
        /// Exists only while WaitFirstFrameInitialization runs; it is linked to the caller's token,
        /// so either side can end the delay.
        /// </summary>
        private CancellationTokenSource _delayInitCancellationSource;
        /// <summary>
        /// Completed by the first frame. It is created once per view and never reset.
        /// </summary>
        private readonly TaskCompletionSource<Unit> _initSource;
        private readonly Task _initTask;

        /// <summary>
        /// Maximum wait for the first frame, in milliseconds; SetCustomInitDelay overrides the 5000
        /// ms default.
        /// </summary>
        private int InitDelay { get; set; } = DefaultInitDelay;

        public float VideoDuration { get; private set; }

        private float _replayLength;
        private bool _isReplay;

        public int PlayLengthSeconds => !_isReplay
            ? VideoHelper.ConvertMsToSeconds(GetCurrentPosition())
            : VideoHelper.ConvertMsToSeconds(VideoDuration);

        /// <summary>
        /// With a 10000 ms duration, on the second replay at 3000 ms this converts 10000 + 3000.
        /// </summary>
        public int ReplayLengthSeconds => VideoHelper.ConvertMsToSeconds(_replayLength + (_isReplay ? GetCurrentPosition() : 0));

        protected IVideoPlayer Player => VideoStreamingObject.PlayerComponent.Player;

        public bool IsVideoPlaying { get; private set; }

        /// <summary>
        /// When the platform has no player, the constructor skips adding the node and LoadAsync
        /// returns NotSupported.
        /// </summary>
        private bool IsSupported => VideoStreamingObject.PlayerComponent.Player != null;

        /// <summary>
        /// Reads the player position. A throwing read is logged and reported as a failure, and 0 is
        /// returned, so the getters and timer keep working.
        /// </summary>
        private long GetCurrentPosition()
        {
            var position = 0L;
            try
            {
                position = Player?.PlaybackPosition ?? 0L;
            }
            catch (Exception e)
            {
                Log.Error(e.Message, e);
                _videoPlayerEventStream.VideoFail(_videoUrl, e.Message);
            }
            return position;
        }

        public HlsVideoView(Game game, UserSettings userSettings, IVideoPlayerEventStream videoPlayerEventStream) : base(game)
        {
            _userSettings = userSettings;
            _videoPlayerEventStream = videoPlayerEventStream;

            VideoStreamingObject = new VideoPlayerNode(Game);
            if (!IsSupported)
            {
                Log.Error($"Adaptive video player not supported", null);
                return;
            }
            AddChild(VideoStreamingObject);

            _initSource = new TaskCompletionSource<Unit>();
            _initTask = _initSource.Task;
        }

        public void SetCustomInitDelay(int delay) => InitDelay = delay;

        public void EnableVideoSound(bool enable) => VideoStreamingObject.PlayerComponent.Player.Volume = enable ? 1.0f : 0f;

        public void StopVideo()
        {
            RestoreSoundSettings();

            if(_soundsInSetting != SoundsInSetting.Unknown)
                _userSettings.SoundsEnabled = _soundsInSetting == SoundsInSetting.Enabled;

            IsVideoPlaying = false;
            Player.Stop();
        }

        public AbstractNode Node => this;

        public void PlayVideo()
        {
            IsVideoPlaying = true;
            Player.Play();
        }

        public void PauseVideo()
        {
            IsVideoPlaying = false;
            Player.Pause();
        }

        /// <summary>
        /// Completes at once: it rewinds the same player to 0 and resumes, adding one duration only
        /// if the previous replay ran to MediaEnded.
        /// </summary>
        public Task ReplayVideoAsync()
        {
            if (!IsVideoPlaying && _isReplay)
            {
                _replayLength += VideoDuration;
            }

            _isReplay = true;
            IsVideoPlaying = true;
            Player.PlaybackPosition = 0;
            Player.Play();
            return Task.CompletedTask;
        }

        /// <summary>
        /// FrameAvailable is subscribed before the source is set and the node initialized, so a
        /// frame produced during those steps still ends the wait. MediaEnded and MediaFailed are
        /// subscribed only after the first frame, and a non-success result returns before any sound
        /// or duration change.
        /// </summary>
        public async Task<VideoPlayerInitResult> LoadAsync(string url, CancellationToken cancellation = default)
        {
            if (string.IsNullOrEmpty(url))
                return VideoPlayerInitResult.Failed;

            if(!IsSupported)
                return VideoPlayerInitResult.NotSupported;

            _videoUrl = url;
            Player.FrameAvailable += OnFrameAvailable;
            VideoStreamingObject.PlayerComponent.SourceDescription = new VideoDataSourceDescription(url, GetVideoSourceProtocol(url));
            Initialize();

            var result = await WaitFirstFrameInitialization(cancellation);
            if (result != VideoPlayerInitResult.Successful)
                return result;

            EnableVideoSound(true);
            Player.MediaEnded += OnMediaEnded;
            Player.MediaFailed += OnMediaFailed;

            // Duration is in the same unit as PlaybackPosition, which the timer in Update
            // subtracts from it.
            VideoDuration = (float)Player.Duration;
            Player.FrameBounds = new Size(BoundingRect.Width, BoundingRect.Height);
            UpdateSoundsSettings();

            Initialized = true;
            return VideoPlayerInitResult.Successful;
        }

        public void SetFrameBounds()
        {
            Player.FrameBounds = new Size(BoundingRect.Width, BoundingRect.Height);
        }

        public override void Update(GameTime time, Monosyne.Models.TransformModel transformModel, Monosyne.Models.AbstractModel[] customModels)
        {
            base.Update(time, transformModel, customModels);
            // Centres the rendered texture: a 1280x720 texture in a 1920x1080 view is placed at
            // (320, 180).
            VideoStreamingObject.TransformModel.Position = new((BoundingRect.Width - (VideoStreamingObject.TextureRenderer.Size.Width)) / 2, (BoundingRect.Height - (VideoStreamingObject.TextureRenderer.Size.Height)) / 2);
            OnTimerUpdated?.Invoke(Player.Duration - Player.PlaybackPosition);
        }

        /// <summary>
        /// Races the first-frame task against the delay. If the first frame wins, the result is
        /// Successful. A delay that simply ran out gives Overtime, and disposal also gives
        /// Overtime. A delay cancelled by the caller or by OnMediaFailed rethrows from the await
        /// and gives Canceled.
        /// </summary>
        private async Task<VideoPlayerInitResult> WaitFirstFrameInitialization(CancellationToken token)
        {
            _delayInitCancellationSource = CancellationTokenSource.CreateLinkedTokenSource(token);
            try
            {
                var delayedTask = Task.Delay(InitDelay, _delayInitCancellationSource.Token);
                var completedTask = await Task.WhenAny(_initTask, delayedTask);
                if (completedTask == delayedTask)
                    await delayedTask;
                if (IsDisposed || completedTask == delayedTask)
                {
                    IsVideoPlaying = false;
                    return VideoPlayerInitResult.Overtime;
                }
            }
            catch (OperationCanceledException e)
            {
                return VideoPlayerInitResult.Canceled;
            }
            catch (Exception e)
            {
                return VideoPlayerInitResult.Failed;
            }
            finally
            {
                _delayInitCancellationSource?.Dispose();
                _delayInitCancellationSource = null;
            }

            return VideoPlayerInitResult.Successful;
        }

        /// <summary>
        /// Unsubscribes itself so only the first frame counts, then completes the task and cancels
        /// the pending delay. The finally block in the wait tolerates the null it leaves.
        /// </summary>
        private void OnFrameAvailable()
        {
            Player.FrameAvailable -= OnFrameAvailable;
            if (IsDisposed == false)
            {
                _initSource.TrySetResult(Unit.Nothing);
                if (_delayInitCancellationSource != null)
                {
                    _delayInitCancellationSource.Cancel();
                    _delayInitCancellationSource.Dispose();
                    _delayInitCancellationSource = null;
                }
            }
        }

        private void RestoreSoundSettings()
        {
            if(_soundsInSetting != SoundsInSetting.Unknown)
                _userSettings.SoundsEnabled = _soundsInSetting == SoundsInSetting.Enabled;
        }

        private void UpdateSoundsSettings()
        {
            _soundsInSetting = _userSettings.SoundsEnabled ? SoundsInSetting.Enabled : SoundsInSetting.Disabled;
            _userSettings.SoundsEnabled = true;
        }
        
        private void OnMediaFailed(VideoPlayerError error)
        {
            Log.Error(LogCategory.Network, $"Error during playing steam video. { error.ToString() }");
            _videoPlayerEventStream.VideoFail(_videoUrl, $"Unable to play video using adaptive player. Reason: {error}");
            if (_delayInitCancellationSource != null)
            {
                _delayInitCancellationSource.Cancel();
                _delayInitCancellationSource.Dispose();
                _delayInitCancellationSource = null;
            }
            IsVideoPlaying = false;
            OnVideoFailed?.Invoke($"{error}");
        }

        /// <summary>
        /// Uses a case-sensitive suffix match: "a.m3u8" gives Hls, "a.mpd" gives Dash, and "a.M3U8"
        /// or a URL with a query string gives Unknown.
        /// </summary>
        private static VideoSourceProtocol GetVideoSourceProtocol(string url)
        {
            if (url.EndsWith(HlsExtension))
            {
                return VideoSourceProtocol.Hls;
            }

            if (url.EndsWith(DashExtension))
            {
                return VideoSourceProtocol.Dash;
            }

            return VideoSourceProtocol.Unknown;
        }

        protected virtual void OnMediaEnded()
        {
            IsVideoPlaying = false;
            OnVideoEnded?.Invoke();
        }

        /// <summary>
        /// Restores the user's sound setting and removes the player handlers when a player exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RestoreSoundSettings();
                if (VideoStreamingObject != null && Player != null)
                {
                    Player.MediaEnded -= OnMediaEnded;
                    Player.MediaFailed -= OnMediaFailed;
                    Player.FrameAvailable -= OnFrameAvailable;
                }
            }
            base.Dispose(disposing);
        }
    }
}
