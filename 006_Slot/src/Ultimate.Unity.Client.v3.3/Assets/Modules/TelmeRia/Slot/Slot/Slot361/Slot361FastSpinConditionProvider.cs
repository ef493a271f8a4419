/*
 * Reports fast spin as disabled on every call, whatever the game state.
 */
using TelmeRia.Shared.Slot.FastSpin;

namespace TelmeRia.Slot.Slot.Slot361
{
    public class Slot361FastSpinConditionProvider : ISlotFastSpinConditionProvider
    {
        public bool IsFastSpinEnabled() => false;
    }
}
