/*
 * Locates two nodes under one jackpot's node in a given panel. The common holder finds the
 * jackpot's node from the jackpot id and panel id, and the counting structure config gives the ids
 * of the nodes looked up under it.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI
{
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Counting;
    using Monosyne.Scene.V3;

    /// <summary>Finds the sample cell and the cells' holder of a jackpot of a panel whose amounts count cell by cell.</summary>
    public class JackpotPanelCountingUiElementsProvider
    {
        private readonly JackpotCommonPanelUiHolder _commonHolder;
        private readonly IJackpotPanelNodesCountingStructureConfig _structureConfig;

        public JackpotPanelCountingUiElementsProvider(JackpotCommonPanelUiHolder commonHolder, IJackpotPanelNodesCountingStructureConfig structureConfig)
        {
            _commonHolder = commonHolder;
            _structureConfig = structureConfig;
        }

        public BitmapTextNode GetSampleCellTextNode(int jackpotId, string panelId)
        {
            // The jackpot's node id comes from the panel's element pattern: a pattern "jp_{0}"
            // with id 2 gives "jp_2". The sample cell is then searched under that node only.
            return _commonHolder.GetJackpotItem(jackpotId, panelId).FindById<BitmapTextNode>(_structureConfig.CellSampleNodeId);
        }

        public ContainerNode GetCellHolder(int jackpotId, string panelId)
        {
            return _commonHolder.GetJackpotItem(jackpotId, panelId).FindById<ContainerNode>(_structureConfig.CellHolderNodeId);
        }
    }
}
