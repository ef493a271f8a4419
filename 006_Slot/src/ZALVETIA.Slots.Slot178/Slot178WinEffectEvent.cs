/*
 * Immutable record of one win effect: its win type, its amount, and an index that defaults to
 * int.MaxValue when none is given.
 */
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot178
{
    class Slot178WinEffectEvent
    {
        public int Index { get; }
        public long WinAmount { get; }
        public WinType WinType { get; }

        public Slot178WinEffectEvent(WinType winType, long winAmount, int index = int.MaxValue)
        {
            Index = index;
            WinAmount = winAmount;
            WinType = winType;
        }
    }
}
