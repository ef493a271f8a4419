/*
 * Loads a numbered run of sprites for one control and hands them over as a dictionary keyed by
 * index. ProcessAsync fetches them one after another using the main and fallback asset keys.
 * PostProcess later passes the collected dictionary to the caller's setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.API;
using Slots.Common.Assets;
using Slots.Common.Screen;

namespace Slots.Common.DynamicAssets.Builder.Processors
{
    public class DynamicAssetImageListProcessor<TUiControl> : DynamicAssetProcessorBase<TUiControl> 
        where TUiControl : UiControl
    {
        private readonly int _startIndex;
        private readonly int _count;
        private readonly Action<TUiControl, IDictionary<int, SpriteNode>> _imageSetter;
        private Dictionary<int, SpriteNode> _imageList = new Dictionary<int, SpriteNode>();

        public DynamicAssetImageListProcessor(IDynamicAssetsService assetsService, int startIndex, int count,
            Action<TUiControl, IDictionary<int, SpriteNode>> imageSetter) : base(assetsService)
        {
            _startIndex = startIndex;
            _count = count;
            _imageSetter = imageSetter;
        }

        public override async Task ProcessAsync(CancellationToken token)
        {
            // Range yields _count consecutive indices starting at _startIndex; a negative count
            // makes Enumerable.Range throw ArgumentOutOfRangeException.
            foreach (var imageIndex in Enumerable.Range(_startIndex, _count))
            {
                // AssetName is used as a format string: with a name of "page{0}" and index 3, the
                // item looked up is "page3".
                var itemName = string.Format(AssetName, imageIndex);
                SpriteNode spriteNode = await DynamicAssetsExtensions.TryForAssetKeysAsync<SpriteNode>((key) => AssetsService.GetAssetSpriteItemAsync(key, AssetType, ItemGroup, itemName, token), new[] {AssetKey, FallBackAssetKey}, token);

                // After cancellation the loop stops and keeps only the sprites already added.
                if (token.IsCancellationRequested)
                    return;

                _imageList.Add(imageIndex, spriteNode);
            }
        }

        public override void PostProcess(TUiControl uiControl)
        {
            _imageSetter.Invoke(uiControl, _imageList);
        }
    }
}
