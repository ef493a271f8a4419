/*
 * Template factory for the default InfoTooltip template. It builds the default tooltip control
 * from an asset key and fills its background from the common image group.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.DynamicAssets.Builder;
using Slots.Common.DynamicAssets.Templates;
using Slots.Common.Slot.DynamicAssets;

namespace TelmeRia.Shared.Slot.Components.InfoTooltip.DynamicAssets.Templates.Default
{
    public class DynamicAssetsInfoTooltipDefaultTemplateFactory : IDynamicAssetsContentFactory
    {
        private readonly DynamicAssetsUiControlBuilderFactory _uiBuilder;

        /// <summary>
        /// ContentId and TemplateId together identify this factory; the average-bet factory shares
        /// this ContentId but uses a different TemplateId.
        /// </summary>
        public string ContentId => "InfoTooltip";

        public string TemplateId => "default";

        public DynamicAssetsInfoTooltipDefaultTemplateFactory(DynamicAssetsUiControlBuilderFactory uiBuilder)
        {
            _uiBuilder = uiBuilder;
        }

        public Task<TUiControl> CreateAsync<TUiControl>(string assetKey, CancellationToken token) where TUiControl : AbstractNode
        {
            // The background image asset is handed to SetBackgroundImage, and BuildRequestedAsync
            // returns the control as the requested type.
            return _uiBuilder.Create<DynamicAssetsInfoTooltipDefaultUiControl>(assetKey)
                .WithImage(SlotDynamicAssetType.Image.String(), SlotAssetItemGroup.Common.String(), "background", (p, s) => p.SetBackgroundImage(s))
                .BuildRequestedAsync<TUiControl>(token);
        }
    }
}
