/*
 * Creates sound nodes for the scene, loaded through either the shared asset-cache content manager
 * or a caller's content manager. It can also fetch a sound first: it resolves a URL from a list of
 * asset keys through the dynamic assets service, makes sure that URL is cached through the base
 * facade, and then builds a node whose sound name is the URL.
 */
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Cache;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Slots.Common.API;
using Slots.Common.Content;

namespace Slots.Common.Assets.Sound
{
    public class DynamicAssetsSoundFacade : DynamicAssetsAssetFacade, IDynamicAssetsSoundFacade
    {
        private readonly Game _game;
        private readonly AssetCacheContentManager _assetCacheContentManager;
        private readonly IDynamicAssetsService _assetsService;

        public DynamicAssetsSoundFacade(Game game, IAssetDataProvider assetDataProvider, AssetCacheContentManager assetCacheContentManager, CacheManager cacheManager, IDynamicAssetsService assetsService)
            : base(assetDataProvider, cacheManager)
        {
            _game = game;
            _assetCacheContentManager = assetCacheContentManager;
            _assetsService = assetsService;
        }

        public SoundNode CreateSound(string soundName, bool isSoundLooped = false)
        {
            return CreateSound(soundName, _assetCacheContentManager, isSoundLooped);
        }

        public SoundNode CreateSoundWithContentManager(string soundName, IContentManager contentManager, bool isSoundLooped = false)
        {
            return CreateSound(soundName, contentManager, isSoundLooped);
        }

        public SoundNode CreateSoundInContainer(ContainerNode container, string soundName, bool isSoundLooped = false)
        {
            var sound = CreateSound(soundName, isSoundLooped);
            container.AddChild(sound);
            return sound;
        }

        /// <summary>
        /// A cancelled key lookup returns null, but the cancelled token then makes
        /// TryCacheAssetIfNotAsync return false. Cancellation therefore also surfaces as
        /// InvalidOperationException, not as a null node. An error from the last key propagates
        /// unchanged.
        /// </summary>
        public async Task<SoundNode> DownloadAndCreateSoundAsync(string[] assetKeys, string assetType, bool isSoundLooped, CancellationToken token)
        {
            var url = await DynamicAssetsExtensions.TryForAssetKeysAsync(key => _assetsService.GetAssetItemSoundUrlAsync(key, assetType, token), assetKeys, token);

            if (!await TryCacheAssetIfNotAsync(url, token))
            {
                throw new System.InvalidOperationException();
            }

            return CreateSound(url, isSoundLooped);
        }

        /// <summary>
        /// The loop flag and the sound name are applied first, and Initialize runs last on the
        /// configured node.
        /// </summary>
        private SoundNode CreateSound(string soundName, IContentManager contentManager, bool isSoundLooped = false)
        {
            var node = new SoundNode(_game, contentManager);
            node.Player.Looping = isSoundLooped;
            node.SoundName = soundName;
            node.Initialize();
            return node;
        }
    }
}
