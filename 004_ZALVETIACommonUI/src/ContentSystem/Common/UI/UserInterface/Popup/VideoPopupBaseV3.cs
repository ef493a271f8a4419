/*
 * Streams a video from VideoUrl into a placeholder, scales it to fit, and turns game sound on
 * while the video loads and plays, restoring the earlier setting on dispose. OnInitialize creates
 * the streaming node at full volume. LoadAsync downloads the stream, starts the decoder, fits and
 * centres the frame, subscribes to stream events and records the sound setting. A stream end or a
 * game resume while playing reloads the same URL using the token saved by LoadAsync, and a
 * streaming exception closes the popup with default(T).
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.VideoStreaming;
using ZALVETIA.Common.UserInterface.Popups;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.Popups
{
    public abstract class VideoPopupBaseV3<T> : PopupV3<T>, IListener<GameResumedEvent>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(VideoPopupBaseV3<T>));

        protected abstract ContainerNode VideoPlaceholder { get; }

        /// <summary>
        /// Created in OnInitialize and owned by the placeholder; Dispose removes and disposes it.
        /// </summary>
        protected VideoBufferedStreamingNode VideoStreamingObject;

        private IWebLoader _webLoader;
        private UserSettings _userSettings;
        private IEventAggregator _eventAggregator;
        private CancellationToken _cancellation;
        private Stream _stream;

        /// <summary>
        /// Stays Unknown until a LoadAsync succeeds, so Dispose changes the user's sound setting
        /// only if LoadAsync changed it.
        /// </summary>
        private SoundsInSetting _soundsInSetting = SoundsInSetting.Unknown;
        
        public string VideoUrl { get; set; }
        
        protected bool IsVideoPlaying { get; private set; }

        protected VideoPopupBaseV3(ContainerNode node, IWebLoader webLoader, UserSettings userSettings, IEventAggregator eventAggregator)
            : base(node)
        {
            Initialize(webLoader, userSettings, eventAggregator);
        }

        private void Initialize(IWebLoader webLoader, UserSettings userSettings, IEventAggregator eventAggregator)
        {
            _webLoader = webLoader;
            _userSettings = userSettings;
            _eventAggregator = eventAggregator;
            _eventAggregator.AddListener(this);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            VideoStreamingObject = new VideoBufferedStreamingNode(Game);
            VideoPlaceholder.AddChild(VideoStreamingObject);
            
            EnableVideoSound(true);
        }

        public async Task<bool> LoadAsync(CancellationToken cancellation = default(CancellationToken))
        {
            if (await IsVideoStreamingInitializedAsync(cancellation))
            {
                //in latest design sizes of popup and content wasn't synced, so we need to resize content, to match
                //bounds of placeholder and save aspect ratio
                var desc = VideoStreamingObject.VideoDescription;
                var styleWidth = VideoPlaceholder.BoundingRect.Width;
                var styleHeight = VideoPlaceholder.BoundingRect.Height;
                // Example: a placeholder of 800x600 and a 1920x1080 frame give scaleWidth about
                // 0.4167 and scaleHeight about 0.5556. The smaller one is used, so the video shows
                // at 800x450 and its aspect ratio is kept.
                var scaleWidth = styleWidth / desc.FrameWidth;
                var scaleHeight = styleHeight / desc.FrameHeight;
                var finalScale = System.Math.Min(scaleWidth, scaleHeight);
                
                var widthInt = (int)desc.FrameWidth;
                var heightInt = (int)desc.FrameHeight;

                // The rect keeps the native frame size, the origin sits at the frame centre and
                // the position at the placeholder centre, so scaling happens around the centre and
                // the video stays centred.
                VideoStreamingObject.BoundingRect = new Rectangle(new Size(widthInt, heightInt));
                VideoStreamingObject.TransformModel.Origin = new Vector2D(desc.FrameWidth * 0.5f, desc.FrameHeight * 0.5f);
                VideoStreamingObject.TransformModel.Position = new Vector2D(VideoPlaceholder.BoundingRect.Width * 0.5f, VideoPlaceholder.BoundingRect.Height * 0.5f);
                VideoStreamingObject.TransformModel.Scale = new Vector2D(finalScale,finalScale);
                
                // These handlers are subscribed on each successful LoadAsync, not at construction.
                VideoStreamingObject.ExceptionOccured += OnExceptionOccurred;
                VideoStreamingObject.StreamEnded += StreamEnded;
                VideoStreamingObject.LastFrameReached += OnShowReplay;
                // Kept for later replays, which reload through the same token.
                _cancellation = cancellation;

                // The current sound setting is recorded before sound is forced on, so Dispose can
                // put it back.
                _soundsInSetting = _userSettings.SoundsEnabled ? SoundsInSetting.Enabled : SoundsInSetting.Disabled;
                _userSettings.SoundsEnabled = true;

                VideoStreamingInitializationCompleted();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Reloads from VideoUrl each time and disposes any earlier stream first. A null stream
        /// returns false and leaves IsVideoPlaying unchanged; otherwise the result, and
        /// IsVideoPlaying, follow whether the decoder initialized.
        /// </summary>
        private async Task<bool> IsVideoStreamingInitializedAsync(CancellationToken cancellation)
        {
            _stream?.Dispose();
            _stream = await _webLoader.Load(VideoUrl, cancellation);
            if (_stream == null)
            {
                return false;
            }
            VideoStreamingObject.BufferedStream.ReAssign(_stream);
            VideoStreamingObject.ReInitialize();

            IsVideoPlaying = VideoStreamingObject.IsDecoderInitialized;
            return VideoStreamingObject.IsDecoderInitialized;
        }
        
        protected virtual void VideoStreamingInitializationCompleted()
        {
            // When inherited, will be executed after actual initialisation of Streaming in LoadAsync() method
        }

        /// <summary>
        /// async void event handler: it marks playback stopped, then a reload sets IsVideoPlaying
        /// again from the decoder.
        /// </summary>
        protected virtual async void StreamEnded()
        {
            Log.Warn(2L, "Video stream ended unexpectedly");
            IsVideoPlaying = false;
            
            await ReplayVideoAsync();
        }


        /// <summary>
        /// Replay reloads the whole stream from the URL rather than seeking within the current one.
        /// </summary>
        protected Task ReplayVideoAsync()
        {
            return IsVideoStreamingInitializedAsync(_cancellation);
        }
        
        /// <summary>
        /// Reaching the last frame only clears the flag, so a later game resume does not reload the
        /// video.
        /// </summary>
        protected virtual void OnShowReplay()
        {
            IsVideoPlaying = false;
        }

        /// <summary>
        /// Any streaming exception ends the popup with the default result.
        /// </summary>
        private void OnExceptionOccurred(System.Exception exception)
        {
            Log.Error(2L, "Error during playing steam video", exception);
            IsVideoPlaying = false;
            Close(default(T));
        }
        
        protected void EnableVideoSound(bool enable)
        {
            VideoStreamingObject.Volume = enable ? 1.0f : 0.0f;
        }

        /// <summary>
        /// Reloads the stream on resume only while the video is marked as playing.
        /// </summary>
        public async void Handle(GameResumedEvent message)
        {
            if(IsVideoPlaying) {
                await ReplayVideoAsync();
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _stream?.Dispose();
                
                // Restores the sound setting only if LoadAsync recorded it.
                if(_soundsInSetting != SoundsInSetting.Unknown){
                    _userSettings.SoundsEnabled = _soundsInSetting == SoundsInSetting.Enabled;
                }

                if (VideoStreamingObject != null)
                {
                    // Removing with Dispose mode disposes the node, and its events are
                    // unsubscribed as well.
                    VideoPlaceholder?.RemoveChild(VideoStreamingObject, ComponentRemoveMode.Dispose);
                    VideoStreamingObject.ExceptionOccured -= OnExceptionOccurred;
                    VideoStreamingObject.StreamEnded -= StreamEnded;
                    VideoStreamingObject.LastFrameReached -= OnShowReplay;
                }

                _eventAggregator.RemoveListener(this);
            }

            base.Dispose(disposing);
        }

        private enum SoundsInSetting
        {
            Unknown, Enabled, Disabled
        }
    }
}
