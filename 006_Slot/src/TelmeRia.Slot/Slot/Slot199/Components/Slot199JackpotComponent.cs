using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot199.Components
{
    /// <summary>
    /// Slot 199's jackpot component: its builder adds it and its module registers it; nothing calls a member of its own, and what it shows is not
    /// in the sources.
    /// </summary>
    internal class Slot199JackpotComponent : SlotComponent
    {
    }
}
