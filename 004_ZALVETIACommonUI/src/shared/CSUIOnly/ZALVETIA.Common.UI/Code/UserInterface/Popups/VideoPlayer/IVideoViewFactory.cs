/*
 * Builds a video view asynchronously from the game, user settings, url, an init delay in
 * milliseconds and a web loader. The token lets the caller cancel the build.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.VideoStreaming;
using Monosyne;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.DeviceInfo;

namespace ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer
{
    public interface IVideoViewFactory
    {
        Task<IVideoView> CreateAsync(Game game, UserSettings userSettings, VideoUrl url, int videoInitDelayMilliseconds, IWebLoader webLoader, CancellationToken cancellation);
    }
}
