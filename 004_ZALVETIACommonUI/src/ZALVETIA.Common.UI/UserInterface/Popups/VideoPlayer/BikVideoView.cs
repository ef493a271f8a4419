/*
 * Plays a video that a web loader fetches as a stream, feeding it into a child buffered streaming
 * node, and reports progress, normal end, playback errors and early stream end as events.
 * LoadAsync must succeed first: it loads and decodes the stream, works out the duration in
 * milliseconds, subscribes to the node's events, and saves the user's sound setting before forcing
 * sound on. A replay reloads the same URL with the token that LoadAsync saved, rather than seeking
 * back. StopVideo and Dispose write the saved sound setting back, and Dispose also unsubscribes
 * from the node and detaches it.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.VideoStreaming;
using Monosyne;
using Monosyne.Components;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Video;
using Slots.Common.DeviceInfo;
using Slots.Common.Utils;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer
{
    public class BikVideoView : ContainerNode, IVideoView
    {
        /// <summary>
        /// Receives a failure report, together with the current URL, whenever the node raises an
        /// exception or its stream ends early.
        /// </summary>
        private readonly IVideoPlayerEventStream _videoPlayerEventStream;
        protected static Logger Log = LogManager.Default.GetLogger(nameof(BikVideoView));

        public event Action OnVideoEnded;
        public event Action<string> OnVideoFailed;
        public event Action OnVideoCorrupted;
        public event Action<long> OnTimerUpdated;

        public bool Initialized { get; private set; }
        public float VideoDuration { get; private set; }

        /// <summary>
        /// Before the first replay this reports how far playback has got; from the first replay
        /// onward it reports the whole duration, because the first pass was watched to the end.
        /// </summary>
        public int PlayLengthSeconds => !_isReplay
            ? VideoHelper.ConvertMsToSeconds(GetCurrentPosition())
            : VideoHelper.ConvertMsToSeconds(VideoDuration);

        /// <summary>
        /// Adds the completed replay passes to the position of the running replay. For example,
        /// with a 10000 ms video, on the second replay at 3000 ms this passes 10000 + 3000 = 13000
        /// ms to ConvertMsToSeconds.
        /// </summary>
        public int ReplayLengthSeconds => VideoHelper.ConvertMsToSeconds((_replayLength) + (_isReplay ? GetCurrentPosition() : 0f));

        /// <summary>
        /// Created in the constructor and added as a child, so it is not null for a constructed
        /// view.
        /// </summary>
        protected VideoBufferedStreamingNode VideoStreamingObject;

        private readonly IWebLoader _webLoader;
        private readonly UserSettings _userSettings;
        /// <summary>
        /// Owned by this view: it is disposed before each reload, and in StopVideo and Dispose.
        /// </summary>
        private Stream _stream;
        /// <summary>
        /// Stays Unknown until LoadAsync succeeds; while it is Unknown, the restore paths leave the
        /// user setting alone.
        /// </summary>
        private SoundsInSetting _soundsInSetting;
        /// <summary>
        /// Token saved by LoadAsync and reused for every reload that a replay triggers.
        /// </summary>
        private CancellationToken _cancellation;
        private float _replayLength;
        private bool _isReplay;

        public bool IsVideoPlaying { get; private set; }

        private string _videoUrl;

        public AbstractNode Node => this;

        public BikVideoView(Game game, IWebLoader webLoader, UserSettings userSettings, IVideoPlayerEventStream videoPlayerEventStream) : base(game)
        {
            _webLoader = webLoader;
            _userSettings = userSettings;
            _videoPlayerEventStream = videoPlayerEventStream;

            VideoStreamingObject = new VideoBufferedStreamingNode(Game);
            AddChild(VideoStreamingObject);
        }

        /// <summary>
        /// Derives milliseconds from the frame being shown: frame 90 at 30 fps gives 90 / 30 * 1000
        /// = 3000 ms. Returns 0 when there is no description or no decoded frame yet.
        /// </summary>
        public float GetCurrentPosition()
        {
            if (VideoStreamingObject?.VideoDescription is not { } || VideoStreamingObject.VideoFrame is not VideoFrame frame)
            {
                return 0f;
            }

            return (frame.FrameNumber / VideoStreamingObject.VideoDescription.FrameRate) * 1000f; //in ms
        }

        public void EnableVideoSound(bool enable) => VideoStreamingObject.Volume = enable ? 1.0f : 0f;

        public void PauseVideo() => VideoStreamingObject.Paused = true;

        public void PlayVideo() => VideoStreamingObject.Paused = false;

        public void StopVideo()
        {
            RestoreSoundSettings();
            _stream?.Dispose();

            if(_soundsInSetting != SoundsInSetting.Unknown)
                _userSettings.SoundsEnabled = _soundsInSetting == SoundsInSetting.Enabled;
        }

        /// <summary>
        /// The duration is added only when a replay is already in progress and has reached its last
        /// frame (OnShowReplay cleared IsVideoPlaying). The first call adds nothing, because
        /// PlayLengthSeconds already counts the first pass.
        /// </summary>
        public Task ReplayVideoAsync()
        {
            if (!IsVideoPlaying && _isReplay)
            {
                _replayLength += VideoDuration;
            }

            _isReplay = true;

            return ReplayVideoAsyncInternal();
        }

        /// <summary>
        /// When loading fails, this returns early without subscribing to events or touching the
        /// sound settings, and Initialized is left as it was.
        /// </summary>
        public async Task<VideoPlayerInitResult> LoadAsync(string url, CancellationToken cancellation = default)
        {
            _videoUrl = url;
            var loadResult = await IsVideoStreamingInitializedAsync(cancellation);
            if (loadResult != VideoPlayerInitResult.Successful)
                return loadResult;

            var description = VideoStreamingObject.VideoDescription;
            // The float cast keeps the fraction: 300 frames at 30 fps gives 10000 ms.
            VideoDuration = ((float)description.TotalFrames / description.FrameRate) * 1000f; // in ms

            VideoStreamingObject.ExceptionOccured += OnExceptionOccurred;
            VideoStreamingObject.StreamEnded += StreamEnded;
            VideoStreamingObject.LastFrameReached += OnShowReplay;

            _cancellation = cancellation;
            // Saves the user's sound setting and then forces sound on; StopVideo and Dispose put
            // the saved value back.
            UpdateSoundsSettings();

            Initialized = true;
            return VideoPlayerInitResult.Successful;
        }

        public override void Update(GameTime time, TransformModel transformModel, AbstractModel[] customModels)
        {
            base.Update(time, transformModel, customModels);
            // Fires every frame with the milliseconds left, for example 10000 - 3000 = 7000.
            OnTimerUpdated?.Invoke((long) (VideoDuration - GetCurrentPosition()));
        }

        /// <summary>
        /// Fits the video inside this view while keeping its aspect ratio. The node keeps its
        /// native size, its origin sits at its centre, it is placed at this view's centre, and it
        /// is scaled by the smaller ratio: a 1280x720 video in a 1000x1000 view gets min(0.78125,
        /// 1.39) = 0.78125. The description must already exist, so call this after LoadAsync.
        /// </summary>
        public void SetFrameBounds()
        {
            var description = VideoStreamingObject.VideoDescription;

            var frameWidth = BoundingRect.Width;
            var frameHeight = BoundingRect.Height;

            var scaleX = frameWidth / description.FrameWidth;
            var scaleY = frameHeight / description.FrameHeight;

            var scale = Math.Min(scaleX, scaleY);

            var width = (int) description.FrameWidth;
            var height = (int) description.FrameHeight;

            VideoStreamingObject.BoundingRect = new Rectangle(new(width, height));
            VideoStreamingObject.TransformModel.Origin = new((float)description.FrameWidth * 0.5f, (float)description.FrameHeight * 0.5f);
            VideoStreamingObject.TransformModel.Position = new(BoundingRect.Width * 0.5f, BoundingRect.Height * 0.5f);
            VideoStreamingObject.TransformModel.Scale = new(scale, scale);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            EnableVideoSound(true);
        }

        /// <summary>
        /// Shared by LoadAsync and replays. It disposes the previous stream and loads a new one,
        /// returning StreamEmpty when the loader yields null. It then reassigns the node's buffer
        /// and reinitializes the decoder, which sets IsVideoPlaying from the decoder state. Decoder
        /// exceptions are logged and rethrown to the caller.
        /// </summary>
        private async Task<VideoPlayerInitResult> IsVideoStreamingInitializedAsync(CancellationToken cancellation)
        {
            _stream?.Dispose();
            _stream = await _webLoader.Load(_videoUrl, cancellation);
            if (_stream == null)
                return VideoPlayerInitResult.StreamEmpty;

            try
            {
                VideoStreamingObject.BufferedStream.ReAssign(_stream);
                VideoStreamingObject.ReInitialize();
                IsVideoPlaying = VideoStreamingObject.IsDecoderInitialized;
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.Video, "Error during reinitialize video stream", e);
                throw;
            }

            return VideoStreamingObject.IsDecoderInitialized ? VideoPlayerInitResult.Successful : VideoPlayerInitResult.Failed;
        }

        private void RestoreSoundSettings()
        {
            if (_soundsInSetting != SoundsInSetting.Unknown)
                _userSettings.SoundsEnabled = _soundsInSetting == SoundsInSetting.Enabled;
        }

        private void UpdateSoundsSettings()
        {
            _soundsInSetting = _userSettings.SoundsEnabled ? SoundsInSetting.Enabled : SoundsInSetting.Disabled;
            _userSettings.SoundsEnabled = true;
        }

        /// <summary>
        /// Raised by the node at the last frame. Clearing IsVideoPlaying here is what lets the next
        /// ReplayVideoAsync count one full duration.
        /// </summary>
        protected virtual void OnShowReplay()
        {
            IsVideoPlaying = false;
            OnVideoEnded?.Invoke();
        }

        /// <summary>
        /// Reports the failure to the event stream with the URL, then raises OnVideoFailed with the
        /// exception text.
        /// </summary>
        private void OnExceptionOccurred(Exception exception)
        {
            Log.Error(LogCategory.Network, $"Error during playing steam video", exception);
            _videoPlayerEventStream.VideoFail(_videoUrl, $"Unable to play video using regular player. Reason: {exception}");
            IsVideoPlaying = false;
            OnVideoFailed?.Invoke($"{exception}");
        }

        /// <summary>
        /// Handles the stream ending before playback finished: reports it, marks playback stopped,
        /// and raises OnVideoCorrupted rather than OnVideoFailed.
        /// </summary>
        protected void StreamEnded()
        {
            Log.Warn(LogCategory.Network, $"Video stream ended unexpectedly");
            _videoPlayerEventStream.VideoFail(_videoUrl, "Unable to play video using regular player. Reason: Video stream ended unexpectedly");
            IsVideoPlaying = false;
            OnVideoCorrupted?.Invoke();
        }

        protected Task ReplayVideoAsyncInternal()
        {
            return IsVideoStreamingInitializedAsync(_cancellation);
        }

        /// <summary>
        /// Releases the stream, restores the user's sound setting, removes the three node handlers,
        /// and detaches the node from whatever container holds it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _stream?.Dispose();
                RestoreSoundSettings();
                if (VideoStreamingObject != null)
                {
                    VideoStreamingObject.ExceptionOccured -= OnExceptionOccurred;
                    VideoStreamingObject.StreamEnded -= StreamEnded;
                    VideoStreamingObject.LastFrameReached -= OnShowReplay;
                    ((VideoStreamingObject.Parent as ContainerNode)!)?.RemoveChild(VideoStreamingObject);
                }
            }

            base.Dispose(disposing);
        }
    }
}
