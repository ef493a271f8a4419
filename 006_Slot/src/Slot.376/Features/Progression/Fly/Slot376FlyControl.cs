using TelmeRia.Slot.Slot.Slot366.Features.Progression.Fly;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot376.Features.Progression.Fly
{
    /// <summary>
    /// The icon that flies from a revealed icon to the progression (or jackpot progression) it fills: the same fly
    /// object as Slot366's.
    /// </summary>
    [SlotResource("slot/sticky_icons/fly.object")]
    [NotUniquePerMoment(30)]
    public class Slot376FlyControl : Slot366FlyControl
    {
        public Slot376FlyControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
