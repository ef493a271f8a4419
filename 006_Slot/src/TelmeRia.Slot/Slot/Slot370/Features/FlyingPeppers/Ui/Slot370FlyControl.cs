using TelmeRia.Slot.Slot.Slot366.Features.Progression.Fly;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot370.Features.FlyingPeppers.Ui
{
    /// <summary>
    /// The pepper that flies from a scatter on the reels into the dog's bowl: the same fly object as Slot366's.
    /// </summary>
    [SlotResource("slot/sticky_icons/fly.object")]
    [NotUniquePerMoment(30)]
    public class Slot370FlyControl : Slot366FlyControl
    {
        public Slot370FlyControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
