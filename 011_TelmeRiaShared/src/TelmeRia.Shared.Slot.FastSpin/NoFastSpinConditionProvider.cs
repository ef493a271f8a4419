/*
 * Fast spin condition provider that reports the feature as disabled on every call.
 */
namespace TelmeRia.Shared.Slot.FastSpin
{
    public class NoFastSpinConditionProvider : ISlotFastSpinConditionProvider
    {
        public bool IsFastSpinEnabled()
        {
            return false;
        }
    }
}
