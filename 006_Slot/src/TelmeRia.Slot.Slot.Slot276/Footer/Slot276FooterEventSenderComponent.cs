using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot276.Footer
{
    /// <summary>Slot 276's footer events: those of every slot (the reels, the win, the free spins count, the requests).</summary>
    public class Slot276FooterEventSenderComponent : FooterEventSenderComponent
    {
    }
}
