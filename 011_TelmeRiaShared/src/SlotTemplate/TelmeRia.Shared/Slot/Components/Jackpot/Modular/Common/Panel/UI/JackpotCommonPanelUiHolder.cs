namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI
{
    using System.Linq;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
    using TelmeRia.Slot.Scene;
    using Monosyne.Scene.V3;

    /// <summary>Finds the nodes of the jackpot panels in the slot scene, as the panels' structure config names them.</summary>
    public class JackpotCommonPanelUiHolder
    {
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IJackpotPanelNodesCommonStructureConfig _structureConfig;

        public JackpotCommonPanelUiHolder(ISlotSceneProvider slotSceneProvider, IJackpotPanelNodesCommonStructureConfig structureConfig)
        {
            _slotSceneProvider = slotSceneProvider;
            _structureConfig = structureConfig;
        }

        /// <summary>The root node of the first (main) jackpot panel.</summary>
        public ContainerNode GetMainContainer()
        {
            return GetMainContainer(_structureConfig.Panels.First().Key);
        }

        /// <summary>The root node of the given jackpot panel.</summary>
        public ContainerNode GetMainContainer(string panelId)
        {
            return _slotSceneProvider.SlotScene.FindById<ContainerNode>(_structureConfig.Panels[panelId].RootJackpotPanel);
        }

        /// <summary>The node of the given jackpot in the main panel.</summary>
        public ControlNode GetJackpotItem(int jackpotId)
        {
            return GetJackpotItem(jackpotId, _structureConfig.Panels.First().Key);
        }

        /// <summary>The node of the given jackpot in the given panel.</summary>
        public ControlNode GetJackpotItem(int jackpotId, string panelId)
        {
            var elementName = string.Format(_structureConfig.Panels[panelId].JackpotElementPattern, jackpotId);
            return GetMainContainer(panelId).FindById<ControlNode>(elementName);
        }
    }
}
