/*
 * Fetches video player settings asynchronously, and the token lets the caller cancel the fetch.
 */
using JetBrains.Annotations;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer
{
    public interface IVideoPlayerAssetsProvider
    {
        Task<VideoPlayerSettingsDto> GetVideoSettingsAsync(CancellationToken cancellationToken);
    }
}
