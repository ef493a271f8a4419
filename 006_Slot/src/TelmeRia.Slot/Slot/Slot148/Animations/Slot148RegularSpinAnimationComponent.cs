using TelmeRia.Slot.Actions.Lines.Animations;

namespace TelmeRia.Slot.Slot.Slot148
{
    /// <summary>Slot 148's regular spin animations: the common ones (nothing in the sources tells 148's apart).</summary>
    internal class Slot148RegularSpinAnimationComponent : RegularSpinAnimationComponent
    {
    }
}
