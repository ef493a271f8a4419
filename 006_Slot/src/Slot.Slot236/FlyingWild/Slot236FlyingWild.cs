using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot236.FlyingWild
{
    /// <summary>
    /// A wild that flies from the wilds counter to its place on the reels, and disappears there.
    /// </summary>
    [SlotResource("slot/free_spins/flying_wild.object")] // the resource path is a guess
    [NotUniquePerMoment(15)]
    public class Slot236FlyingWild : UiControl
    {
        public Slot236FlyingWild(AbstractNode rootNode) : base(rootNode)
        {
        }

        public AbstractIntervalAction GetDisappearAction()
            => ((ControlNode)_sceneObject).PostStateMachineEventAndWait("hide");
    }
}
