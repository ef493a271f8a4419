/*
 * Template factory for the with_average_bet InfoTooltip template. It builds the average-bet
 * tooltip control with a background image and a text node, then writes the current average bet
 * into it before returning it as the requested type.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.AverageBet;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Assets.Text;
using Slots.Common.DynamicAssets.Builder;
using Slots.Common.DynamicAssets.Templates;
using Slots.Common.Slot.DynamicAssets;

namespace TelmeRia.Shared.Slot.Components.InfoTooltip.DynamicAssets.Templates.WithAverageBet
{
    public class DynamicAssetsInfoTooltipWithAverageBetTemplateFactory : IDynamicAssetsContentFactory
    {
        private readonly IAverageBetDataProvider _averageBetDataProvider;
        private readonly DynamicAssetsUiControlBuilderFactory _uiBuilder;

        public string ContentId => "InfoTooltip";

        public string TemplateId => "with_average_bet";

        public DynamicAssetsInfoTooltipWithAverageBetTemplateFactory(IAverageBetDataProvider averageBetDataProvider,
            DynamicAssetsUiControlBuilderFactory uiBuilder)
        {
            _averageBetDataProvider = averageBetDataProvider;
            _uiBuilder = uiBuilder;
        }

        public async Task<TUiControl> CreateAsync<TUiControl>(string assetKey, CancellationToken token)
            where TUiControl : AbstractNode
        {
            // BuildAsync returns the concrete control, so SetAverageBet can be called before the
            // cast. WithText places the text asset in AverageBetHolder and stores the created node
            // in AverageBetHolderText.
            var uiControl = await _uiBuilder.Create<DynamicAssetsInfoTooltipWithAverageBetUiControl>(assetKey)
                .WithImage(SlotDynamicAssetType.Image.String(), SlotAssetItemGroup.Common.String(), "background", (p, s) => p.SetBackgroundImage(s))
                .WithText(SlotDynamicAssetType.Text.String(), p => p.AverageBetHolder, (p, t) => p.AverageBetHolderText = t)
                .BuildAsync(token);

            // Read once at creation, so the shown value does not follow later average bet changes.
            var averageBet = _averageBetDataProvider.GetAverageBet();
            uiControl.SetAverageBet(averageBet);

            // The as cast yields null when TUiControl is not compatible with this control.
            return uiControl as TUiControl;
        }
    }
}
