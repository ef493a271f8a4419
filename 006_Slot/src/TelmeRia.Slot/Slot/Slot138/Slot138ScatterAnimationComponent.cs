namespace TelmeRia.Slot.Slot.Slot138
{
    /// <summary>Slot 138's Scatter animations: the common ones (nothing in the sources tells 138's apart).</summary>
    internal class Slot138ScatterAnimationComponent : Actions.Lines.Animations.ScatterAnimationComponent
    {
    }
}
