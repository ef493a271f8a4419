/*
 * Names under which fast-spin conditions are registered in, and fetched from, the condition
 * provider.
 */
namespace TelmeRia.Shared.Slot.FastSpin.Conditions
{
    public class FastSpinConditionConstants
    {
        public const string IsFastSpinEnabled = "IsFastSpinEnabled";
        public const string IsFastSpinSegmentAvailable = "IsFastSpinSegmentAvailable";
        public const string ShouldShowFastSpinButton = "ShouldShowFastSpinButton";
    }
}
