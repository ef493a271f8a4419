/*
 * Holds what every processor needs to find its asset: the service plus the main key, fallback key,
 * asset type, item group and item name. SetAssetsServiceDetails fills these after construction and
 * must run before ProcessAsync, because until then all five strings are null.
 */
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.API;
using Slots.Common.Screen;

namespace Slots.Common.DynamicAssets.Builder.Processors
{
    public abstract class DynamicAssetProcessorBase<TUiControl> : IDynamicAssetsUiBuilderProcessor<TUiControl> 
        where TUiControl : UiControl
    {
        protected IDynamicAssetsService AssetsService;
        protected string AssetKey;
        protected string FallBackAssetKey;
        protected string AssetType;
        protected string ItemGroup;
        protected string AssetName;
        
        /// <summary>
        /// ProcessAsync loads the assets; PostProcess runs afterwards with the created control to
        /// apply them.
        /// </summary>
        public abstract Task ProcessAsync(CancellationToken token);
        public abstract void PostProcess(TUiControl uiControl);

        protected DynamicAssetProcessorBase(IDynamicAssetsService assetsService)
        {
            AssetsService = assetsService;
        }

        public void SetAssetsServiceDetails(string assetKey, string fallBackAssetKey, string assetType, string itemGroup, string assetName)
        {
            AssetKey = assetKey;
            FallBackAssetKey = fallBackAssetKey;
            AssetType = assetType;
            ItemGroup = itemGroup;
            AssetName = assetName;
        }
    }
}
