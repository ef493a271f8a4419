using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Slot.Slot199.AnimationProviders;

namespace TelmeRia.Slot.Slot.Slot199
{
    /// <summary>
    /// A card icon of slot 199 that stays on the reels: its node's state animations and the card that flies off it (none
    /// when the icon has no card).
    /// </summary>
    public class StaticCardIconModel : IActionStateProvider
    {
        private readonly ControlNode _icon;

        public StaticCardIconModel(ControlNode icon, FlyCardIconModel flyCardComponent = null)
        {
            _icon = icon;
            FlyCardComponent = flyCardComponent;
        }

        public FlyCardIconModel FlyCardComponent { get; }

        public AbstractIntervalAction GetActionByState(string state) => _icon?.PostStateMachineEventAndWait(state);
    }
}
