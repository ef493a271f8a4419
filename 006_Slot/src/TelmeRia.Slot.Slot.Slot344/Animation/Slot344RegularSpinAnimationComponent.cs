using TelmeRia.Slot.Actions.Lines.Animations;

namespace TelmeRia.Slot.Slot.Slot344.Animation
{
    /// <summary>
    /// Slot 344's regular spin: the reels start and stop as slot 307's (no anticipators: the builder removes them).
    /// </summary>
    internal class Slot344RegularSpinAnimationComponent : RegularSpinAnimationComponent
    {
    }
}
