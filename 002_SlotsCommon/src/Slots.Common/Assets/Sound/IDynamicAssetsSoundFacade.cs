/*
 * Creates sound nodes by name, looped or not, either standalone, with a given content manager, or
 * inside a container. It can also download a sound from asset keys and then create it. Remote
 * assets are cached by url, and the facade can tell whether one is already cached.
 * SoundConstants.Ogg holds the ogg type string.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Assets.Sound
{
    public static class SoundConstants
    {
        public const string Ogg = "ogg";
    }

    public interface IDynamicAssetsSoundFacade
    {
        SoundNode CreateSound(string soundName, bool isSoundLooped = false);

        SoundNode CreateSoundWithContentManager(string soundName, IContentManager contentManager, bool isSoundLooped = false);

        SoundNode CreateSoundInContainer(
            ContainerNode container,
            string soundName,
            bool isSoundLooped = false);

        /// <summary>
        /// Takes several asset keys, an asset type such as SoundConstants.Ogg, the loop flag and a
        /// cancellation token.
        /// </summary>
        Task<SoundNode> DownloadAndCreateSoundAsync(string[] assetKeys, string assetType, bool isSoundLooped, CancellationToken token);

        Task<bool> TryCacheAssetIfNotAsync(string assetUrl, CancellationToken token);

        bool IsAssetCached(string assetUrl);
    }
}
