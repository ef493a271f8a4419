// Stand-in for the engine's video nodes: the buffered (Bink) streaming node and the adaptive (HLS/DASH) player node
// (Monosyne.Video). Plain: no decoder, nothing is drawn; a video with a stream is ready, plays through at once
// (its first frame comes, then it ends) and keeps the settings the code gives it (volume, pause, position).
using System;
using System.IO;
using Monosyne.Models;
using Monosyne.Video;

namespace Monosyne.Video
{
    public enum VideoSourceProtocol { Unknown, Hls, Dash }

    public enum VideoPlayerError { Unknown, SourceNotFound, DecoderFailed, NetworkFailed }

    /// <summary>Where a video comes from and how it is streamed.</summary>
    public class VideoDataSourceDescription
    {
        public VideoDataSourceDescription(string url, VideoSourceProtocol protocol) { Url = url; Protocol = protocol; }
        public string Url { get; }
        public VideoSourceProtocol Protocol { get; }
    }

    /// <summary>A decoded frame of a video.</summary>
    public class VideoFrame
    {
        public int FrameNumber { get; set; }
    }

    /// <summary>A video's frame size and rate.</summary>
    public class VideoDescription
    {
        public int FrameWidth { get; set; }
        public int FrameHeight { get; set; }
        public float FrameRate { get; set; } = 30;
        public int TotalFrames { get; set; }
    }

    /// <summary>A stream a video node reads from; it can be given another stream.</summary>
    public class VideoBufferedStream
    {
        public Stream Stream { get; private set; }
        public void ReAssign(Stream stream) => Stream = stream;
    }

    public interface IVideoPlayer
    {
        float Volume { get; set; }
        /// <summary>In milliseconds.</summary>
        long Duration { get; }
        long PlaybackPosition { get; set; }
        Size FrameBounds { get; set; }
        bool IsPlaying { get; }
        event Action FrameAvailable;
        event Action MediaEnded;
        event Action<VideoPlayerError> MediaFailed;
        void Play();
        void Pause();
        void Stop();
    }

    /// <summary>The plain player: playing gives the first frame and ends at once.</summary>
    public class VideoPlayer : IVideoPlayer
    {
        public float Volume { get; set; } = 1;
        public long Duration { get; set; }
        public long PlaybackPosition { get; set; }
        public Size FrameBounds { get; set; }
        public bool IsPlaying { get; private set; }
        public event Action FrameAvailable;
        public event Action MediaEnded;
        public event Action<VideoPlayerError> MediaFailed;
        public void Play()
        {
            IsPlaying = true;
            FrameAvailable?.Invoke();
            PlaybackPosition = Duration;
            IsPlaying = false;
            MediaEnded?.Invoke();
        }
        public void Pause() => IsPlaying = false;
        public void Stop() { IsPlaying = false; PlaybackPosition = 0; }
        public void Fail(VideoPlayerError error) => MediaFailed?.Invoke(error);
    }

    /// <summary>The player of a player node and the source it plays.</summary>
    public class VideoPlayerComponent
    {
        public IVideoPlayer Player { get; } = new VideoPlayer();
        public VideoDataSourceDescription SourceDescription { get; set; }
    }

    /// <summary>A node that shows an adaptive (HLS, DASH) video.</summary>
    public class VideoPlayerNode : Monosyne.Scene.V3.ControlNode
    {
        public VideoPlayerNode(IGame game) : base(game) { }
        public VideoPlayerComponent PlayerComponent { get; } = new VideoPlayerComponent();
        public Monosyne.Renderers.TextureRenderer TextureRenderer { get; } = new Monosyne.Renderers.TextureRenderer();
    }
}

namespace Monosyne.Scene.V3
{
    /// <summary>A node that shows a video read from a buffered stream: once given a stream it is ready, and on its
    /// next tick (unless paused) it reaches its last frame and its stream ends.</summary>
    public class VideoBufferedStreamingNode : ControlNode
    {
        private bool _ended;
        public VideoBufferedStreamingNode(IGame game) : base(game) { }
        public VideoBufferedStream BufferedStream { get; } = new VideoBufferedStream();
        public VideoDescription VideoDescription { get; private set; }
        public VideoFrame VideoFrame { get; private set; }
        public bool IsDecoderInitialized { get; private set; }
        public float Volume { get; set; } = 1;
        public bool Paused { get; set; }
        public event Action<Exception> ExceptionOccured;
        public event Action StreamEnded;
        public event Action LastFrameReached;

        /// <summary>Reads the stream anew.</summary>
        public void ReInitialize()
        {
            IsDecoderInitialized = BufferedStream.Stream != null;
            VideoDescription = IsDecoderInitialized ? new VideoDescription() : null;
            VideoFrame = IsDecoderInitialized ? new VideoFrame() : null;
            _ended = false;
        }

        public override void Update(GameTime time, TransformModel transformModel, params AbstractModel[] customModels)
        {
            base.Update(time, transformModel, customModels);
            if (!IsDecoderInitialized || Paused || _ended) return;
            _ended = true;
            LastFrameReached?.Invoke();
            StreamEnded?.Invoke();
        }
    }
}
