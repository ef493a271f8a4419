using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot143
{
    /// <summary>The nudging of slot 143's free spins reels (nothing calls a member of it).</summary>
    internal class Slot143FreeSpinsNudgingComponent : SlotComponent
    {
    }
}
