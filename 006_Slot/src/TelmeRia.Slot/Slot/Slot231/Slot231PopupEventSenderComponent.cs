using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot231
{
    /// <summary>
    /// The popup event sender of slot 231: the common free spins start/end popups (the slot's own type, which its
    /// module registers in place of the common one).
    /// </summary>
    internal class Slot231PopupEventSenderComponent : PopupEventSenderComponent
    {
    }
}
