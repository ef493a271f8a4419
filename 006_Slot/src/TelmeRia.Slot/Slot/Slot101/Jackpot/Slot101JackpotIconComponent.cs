using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot101.Jackpot
{
    /// <summary>
    /// 101's jackpot (doubloon) icon component: its builder and module add it and call none of its own members.
    /// </summary>
    internal class Slot101JackpotIconComponent : SlotComponent
    {
    }
}
