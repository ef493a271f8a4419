using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot354.Features.FreeSpins
{
    /// <summary>354's free spins end component: Slot354MaasBuilderModule registers it and Slot354Builder adds it to the
    /// slot; none of 354's code calls a member of it (the free spins end popups are the common free spins modules'
    /// that Slot354FreeSpinsModule registers).</summary>
    public class Slot354FreeSpinsEndComponent : SlotComponent
    {
    }
}
