/*
 * Builds a loaded video view for a VideoUrl, or null when none can be loaded. CreateAsync fills in
 * a configured start delay when none was given and the URL may use the adaptive player. It then
 * tries the adaptive HLS view on the adaptive URL, then the regular URL with the HLS view if
 * allowed or the buffered view otherwise. Each attempt disposes a view that fails to load and
 * reports the failure to the video event stream, while cancellation yields null without a report.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.VideoStreaming;
using Monosyne;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.DeviceInfo;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer
{
    public class VideoViewFactory : IVideoViewFactory
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(VideoViewFactory));
        private readonly IVideoPlayerEventStream _videoPlayerEventStream;
        private readonly IVideoPlayerAssetsProvider _videoPlayerAssetsProvider;

        public VideoViewFactory(IVideoPlayerEventStream videoPlayerEventStream, IVideoPlayerAssetsProvider videoPlayerAssetsProvider)
        {
            _videoPlayerEventStream = videoPlayerEventStream;
            _videoPlayerAssetsProvider = videoPlayerAssetsProvider;
        }

        public async Task<IVideoView> CreateAsync(Game game, UserSettings userSettings, VideoUrl url, int videoInitDelayMilliseconds, IWebLoader webLoader, CancellationToken cancellationToken)
        {
            // A null URL returns null before any settings lookup or report.
            if (url == null) return null;
            
            IVideoView videoPlayer = null;

            try
            {
                // The settings lookup runs only for an unset delay, e.g. a configured 3 seconds
                // becomes 3000 ms; an explicit delay is kept as given.
                if (videoInitDelayMilliseconds == 0 && (url.HasAdaptiveUrl || url.CanUseAdaptivePlayer))
                {
                    videoInitDelayMilliseconds = await GetVideoInitDelayAsync(cancellationToken);
                }

                // If the adaptive attempt fails, control falls through to the regular URL instead
                // of giving up.
                if (url.HasAdaptiveUrl && (videoPlayer = await TryGetAdaptiveVideoPlayer(game, userSettings, url.AdaptiveUrl, videoInitDelayMilliseconds, cancellationToken)) != null)
                {
                    return videoPlayer;
                }

                if (url.HasRegularUrl)
                {
                    // With CanUseAdaptivePlayer the regular URL also goes to the HLS view and a
                    // failure ends in null; otherwise the buffered view's result, null or not, is
                    // returned directly.
                    if (url.CanUseAdaptivePlayer)
                    {
                        if ((videoPlayer = await TryGetAdaptiveVideoPlayer(game, userSettings, url.RegularUrl, videoInitDelayMilliseconds, cancellationToken)) != null)
                        {
                            return videoPlayer;
                        }
                    }
                    else
                    {
                        return await TryGetRegularVideoPlayer(game, userSettings, url.RegularUrl, webLoader, cancellationToken);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception exception)
            {
                // Errors thrown during a load, after LoadOrDisposeAsync has disposed that view,
                // are logged and reported against the adaptive URL if present, else the regular
                // one.
                Log.Error("Error when initialize video player", exception);

                _videoPlayerEventStream.VideoFail(url.AdaptiveUrl ?? url.RegularUrl, $"Unable to play video using {videoPlayer} player. Reason: {exception.Message}, videoInitDelay: {videoInitDelayMilliseconds}");
            }

            return null;
        }

        /// <summary>
        /// Returns 0 when no settings exist or the lookup fails or is cancelled; a delay of 0
        /// leaves the HLS view's default in place.
        /// </summary>
        private async Task<int> GetVideoInitDelayAsync(CancellationToken cancellationToken)
        {
            var videoInitDelayMilliseconds = 0;
            try
            {
                var videoPlayerSettings = await _videoPlayerAssetsProvider.GetVideoSettingsAsync(cancellationToken);

                if (videoPlayerSettings != null)
                {
                    videoInitDelayMilliseconds = (int)TimeSpan.FromSeconds(videoPlayerSettings.HlsVideoDefaultInitDelaySeconds).TotalMilliseconds;
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception exception)
            {
                Log.Error("Error when getting video player settings", exception);
            }

            return videoInitDelayMilliseconds;
        }

        private async Task<IVideoView> TryGetAdaptiveVideoPlayer(Game game, UserSettings userSettings, string url, int videoInitDelayMilliseconds, CancellationToken cancellationToken)
        {
            Log.Info("Start adaptive bit-rate video player initialization " + url);

            var adaptiveBitRateVideoPlayer = new HlsVideoView(game, userSettings, _videoPlayerEventStream);

            // A zero delay leaves the view's own default in place.
            if (videoInitDelayMilliseconds != 0)
            {
                adaptiveBitRateVideoPlayer.SetCustomInitDelay(videoInitDelayMilliseconds);
            }

            var initResult = await LoadOrDisposeAsync(adaptiveBitRateVideoPlayer, url, cancellationToken);

            if (initResult == VideoPlayerInitResult.Successful)
            {
                return adaptiveBitRateVideoPlayer;
            }
            
            // A load that finishes without Successful does not throw, so the view is disposed here
            // and the result value goes into the report.
            adaptiveBitRateVideoPlayer?.Dispose();

            _videoPlayerEventStream.VideoFail(url, $"Unable to play video using adaptive player. Reason: {initResult}, videoInitDelay: {videoInitDelayMilliseconds}");

            return null;
        }

        /// <summary>
        /// Covers only the throwing path: the view is disposed and the exception rethrown to
        /// CreateAsync's handlers, while unsuccessful results are left for the caller to dispose.
        /// </summary>
        private static async Task<VideoPlayerInitResult> LoadOrDisposeAsync(IVideoView player, string url, CancellationToken cancellationToken)
        {
            try
            {
                return await player.LoadAsync(url, cancellationToken);
            }
            catch
            {
                player.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Follows the same flow as the adaptive attempt but uses the buffered view, which also
        /// needs the web loader and takes no start delay.
        /// </summary>
        private async Task<IVideoView> TryGetRegularVideoPlayer(Game game, UserSettings userSettings, string url, IWebLoader webLoader, CancellationToken cancellationToken)
        {
            Log.Info("Start buffered regular video player initialization " + url);

            var regularVideoPlayer = new BikVideoView(game, webLoader, userSettings, _videoPlayerEventStream);
            var initResult = await LoadOrDisposeAsync(regularVideoPlayer, url, cancellationToken);

            if (initResult == VideoPlayerInitResult.Successful)
            {
                return regularVideoPlayer;
            }
            
            regularVideoPlayer?.Dispose();

            _videoPlayerEventStream.VideoFail(url, $"Unable to play video using regular player. Reason: {initResult}");

            return null;
        }
    }
}
