using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot354.Features.FreeSpins
{
    /// <summary>
    /// Slot354's footer event sender (and of the machines built on it): the footer gets the reels, win and free spins
    /// messages of the common sender.
    /// </summary>
    public class Slot354FooterEventSenderComponent : FooterEventSenderComponent
    {
    }
}
