/*
 * Adds the IsFastSpins condition name to the Slot377 condition names.
 */
using TelmeRia.Slot.Slot.Slot377.Conditions;

namespace TelmeRia.Slot.Slot.Slot411.Conditions
{
    public class Slot411ConditionConstants : Slot377ConditionConstants
    {
        public const string IsFastSpins = nameof(IsFastSpins);
    }
}
