using TelmeRia.Slot.Actions.Lines.Animations;

namespace TelmeRia.Slot.Slot.Slot134
{
    /// <summary>Slot 134's regular spin animations: the common ones (nothing in the sources tells 134's apart).</summary>
    internal class Slot134RegularSpinAnimationComponent : RegularSpinAnimationComponent
    {
    }
}
