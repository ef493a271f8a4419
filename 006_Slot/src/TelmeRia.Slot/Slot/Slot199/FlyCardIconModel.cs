using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Slot.Slot199.AnimationProviders;

namespace TelmeRia.Slot.Slot.Slot199
{
    /// <summary>
    /// The card of slot 199 that flies off a card icon: its icon id, its node (which flies), the icon's node on the reels
    /// (where it starts) and the animations of its node's states.
    /// </summary>
    public class FlyCardIconModel : IActionStateProvider
    {
        public FlyCardIconModel(int id, ControlNode icon, AbstractNode iconGameComponent)
        {
            Id = id;
            Icon = icon;
            IconGameComponent = iconGameComponent;
        }

        public int Id { get; }

        public ControlNode Icon { get; }

        public AbstractNode IconGameComponent { get; }

        public AbstractIntervalAction GetActionByState(string state) => Icon?.PostStateMachineEventAndWait(state);
    }
}
