/*
 * Declares two constant string keys, each equal to its own constant name.
 */
namespace TelmeRia.Shared.Slot.FastSpin
{
    public class FastSpinSharableTags
    {
        public const string ConfirmationPopupResult = "ConfirmationPopupResult";
        public const string IsFastSpinFeatureEnabled = "IsFastSpinFeatureEnabled";

    }
}
