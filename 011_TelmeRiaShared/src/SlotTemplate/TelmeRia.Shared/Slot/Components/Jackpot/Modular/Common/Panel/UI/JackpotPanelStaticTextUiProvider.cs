/*
 * Resolves the amount text node of one jackpot in one panel. The common holder finds the jackpot's
 * node by id and panel, then the text named in the static text structure config is found under it.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI
{
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Static;
    using Monosyne.Scene.V3;

    /// <summary>Finds the amount text of a jackpot of a panel whose amounts are plain texts.</summary>
    public class JackpotPanelStaticTextUiProvider
    {
        private readonly JackpotCommonPanelUiHolder _commonHolder;
        private readonly IJackpotPanelNodesStaticTextStructureConfig _structureConfig;

        public JackpotPanelStaticTextUiProvider(JackpotCommonPanelUiHolder commonHolder, IJackpotPanelNodesStaticTextStructureConfig structureConfig)
        {
            _commonHolder = commonHolder;
            _structureConfig = structureConfig;
        }

        public BitmapTextNode GetTextNodeForItem(int jackpotId, string panelId)
        {
            // The config holds a single text id for all jackpots, and the jackpot's node narrows
            // the search.
            return _commonHolder.GetJackpotItem(jackpotId, panelId).FindById<BitmapTextNode>(_structureConfig.JackpotAmountText);
        }
    }
}
