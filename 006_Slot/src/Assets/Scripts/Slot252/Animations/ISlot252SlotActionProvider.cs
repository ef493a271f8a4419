using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot252.Animations
{
    /// <summary>
    /// The slot action that starts the re-spins of slot 252.
    /// </summary>
    internal interface ISlot252SlotActionProvider
    {
        AbstractIntervalAction GetStartRespinAction();
    }
}
