using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot210
{
    /// <summary>
    /// Slot 210's ScatterSelection component: its builder adds it and its module registers it; nothing calls a member of its
    /// own, and what it shows is not in the sources.
    /// </summary>
    internal class Slot210ScatterSelectionComponent : SlotComponent
    {
    }
}
