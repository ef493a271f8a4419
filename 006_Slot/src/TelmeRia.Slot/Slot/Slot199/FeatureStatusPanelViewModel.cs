using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot199
{
    /// <summary>The features' status panel of slot 199's market: the animations of its panel node's states, by name.</summary>
    public class FeatureStatusPanelViewModel
    {
        private readonly ControlNode _panel;

        public FeatureStatusPanelViewModel(ControlNode panel)
        {
            _panel = panel;
        }

        public AbstractIntervalAction GetActionByName(string name) => _panel?.PostStateMachineEventAndWait(name);
    }
}
