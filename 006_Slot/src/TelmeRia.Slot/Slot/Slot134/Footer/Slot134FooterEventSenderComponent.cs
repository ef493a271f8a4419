using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot134
{
    /// <summary>Slot 134's footer events: the common ones (nothing in the sources tells 134's apart).</summary>
    internal class Slot134FooterEventSenderComponent : FooterEventSenderComponent
    {
    }
}
