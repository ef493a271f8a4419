/*
 * Shows or hides the feature bet panel by posting the Activate or Deactivate event names from the
 * states config to one scene node. That node is looked up by the configured indicator name through
 * a Lazy. The scene search is deferred until the first Activate or Deactivate call, and the same
 * node is reused after that.
 */
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Switcher;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;

namespace TelmeRia.Slot.Slot.Slot273.FeatureBet
{
    public class Slot273FeatureBetPanelController
    {
        private readonly ISlot273IndicatorStatesConfig _indicatorStatesConfig;
        private readonly Lazy<AbstractNode> _featureBetPanel;

        public Slot273FeatureBetPanelController(ISlotSceneProvider slotSceneProvider,
            ISlot273FeatureBetIndicatorConfig indicatorConfig,
            ISlot273IndicatorStatesConfig indicatorStatesConfig)
        {
            _indicatorStatesConfig = indicatorStatesConfig;
            _featureBetPanel = new Lazy<AbstractNode>(() => slotSceneProvider.SlotScene.FindById<AbstractNode>(indicatorConfig.IndicatorNodeName));
        }

        public void Activate()
        {
            _featureBetPanel.Value.PostStateMachineEvent(_indicatorStatesConfig.Activate);
        }

        public void Deactivate()
        {
            _featureBetPanel.Value.PostStateMachineEvent(_indicatorStatesConfig.Deactivate);
        }
    }
}
