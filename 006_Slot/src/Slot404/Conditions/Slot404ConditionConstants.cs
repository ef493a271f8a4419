/*
 * Adds the IsFastSpins key to the Slot370 condition keys, and nameof makes its value the string
 * "IsFastSpins".
 */
using TelmeRia.Slot.Slot.Slot370.Conditions;

namespace TelmeRia.Slot.Slot.Slot404.Conditions
{
    public class Slot404ConditionConstants : Slot370ConditionConstants
    {
        public const string IsFastSpins = nameof(IsFastSpins);
    }
}
