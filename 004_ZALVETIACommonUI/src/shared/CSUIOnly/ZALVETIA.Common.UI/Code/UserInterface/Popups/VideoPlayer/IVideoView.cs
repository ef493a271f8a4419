/*
 * Disposable video view. LoadAsync takes a url and returns a VideoPlayerInitResult, and play,
 * pause, replay and stop control playback. Events report the end of a video, failure with a
 * message, corruption and timer ticks as longs.
 */
using Monosyne.Scene.V3;
using System.Threading.Tasks;
using System;
using System.Threading;

namespace ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer
{
    public interface IVideoView : IDisposable
    {
        bool Initialized { get; }
        event Action OnVideoEnded;  
        event Action<string> OnVideoFailed;
        event Action OnVideoCorrupted;
        event Action<long> OnTimerUpdated;

        bool IsVideoPlaying { get; }
        float VideoDuration { get; }
        int PlayLengthSeconds { get; }
        int ReplayLengthSeconds { get; }

        void EnableVideoSound(bool enable);
        /// <summary>
        /// The token defaults to default(CancellationToken), which can never be cancelled, so a
        /// call without one cannot be cancelled by the caller.
        /// </summary>
        Task<VideoPlayerInitResult> LoadAsync(string url, CancellationToken cancellation = default);

        void PauseVideo();
        void PlayVideo();
        Task ReplayVideoAsync();
        void StopVideo();

        AbstractNode Node { get; }

        void SetFrameBounds();
    }
}
