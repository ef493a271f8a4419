using TelmeRia.Slot.Actions.Lines.Animations;

namespace TelmeRia.Slot.Slot.Slot134
{
    /// <summary>Slot 134's scatter animations: the common ones (nothing in the sources tells 134's apart).</summary>
    internal class Slot134ScatterAnimationComponent : ScatterAnimationComponent
    {
    }
}
