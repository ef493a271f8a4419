/*
 * Reads the video player settings from dynamic config as an array and returns its single entry, or
 * null when the array is missing or empty; more than one entry makes SingleOrDefault throw, which
 * the factory's delay lookup catches and turns into 0.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.DynamicAssets.Provider;

namespace ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer
{
    public class VideoPlayerAssetsProvider : IVideoPlayerAssetsProvider
    {
        private const string AssetKey = "VideoPlayer_PlayerSettings";
        private const string PlayerSettings = "Config_Settings";
        private readonly IDynamicConfigProvider _dynamicConfigProvider;

        public VideoPlayerAssetsProvider(IDynamicConfigProvider dynamicConfigProvider)
        {
            _dynamicConfigProvider = dynamicConfigProvider;
        }

        public async Task<VideoPlayerSettingsDto> GetVideoSettingsAsync(CancellationToken cancellationToken)
        {
            return (await _dynamicConfigProvider.GetDynamicAssetsConfigAsync<VideoPlayerSettingsDto[]>(AssetKey, PlayerSettings, cancellationToken))?.SingleOrDefault();
        }
    }
}
