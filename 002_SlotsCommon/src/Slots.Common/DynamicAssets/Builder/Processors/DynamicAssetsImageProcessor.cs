/*
 * Loads a sprite for a dynamic asset in ProcessAsync and passes it to a caller-supplied callback
 * in PostProcess. There is no error handling, so lookup failures propagate to the caller.
 * PostProcess relies on ProcessAsync having set the sprite first.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.API;
using Slots.Common.Assets;
using Slots.Common.Screen;

namespace Slots.Common.DynamicAssets.Builder.Processors
{
    public class DynamicAssetsImageProcessor<TUiControl> : DynamicAssetProcessorBase<TUiControl> where TUiControl : UiControl
    {
        private readonly Action<TUiControl, SpriteNode> _postProcess;
        private SpriteNode _image;

        public DynamicAssetsImageProcessor(IDynamicAssetsService assetsService, Action<TUiControl, SpriteNode> postProcess)
            : base(assetsService)
        {
            _postProcess = postProcess;
        }

        public override async Task ProcessAsync(CancellationToken token)
        {
            // Besides the key and type, the lookup also sends ItemGroup and AssetName; AssetKey is
            // given before FallBackAssetKey.
            _image = await DynamicAssetsExtensions.TryForAssetKeysAsync(key => AssetsService.GetAssetSpriteItemAsync(key, AssetType, ItemGroup, AssetName, token),
                new[] {AssetKey, FallBackAssetKey}, token);
        }

        public override void PostProcess(TUiControl uiControl)
        {
            _postProcess(uiControl, _image);
        }
    }
}
