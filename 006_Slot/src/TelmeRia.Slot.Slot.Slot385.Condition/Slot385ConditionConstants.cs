/*
 * Holds a condition name whose string value equals its own identifier through nameof.
 */
namespace TelmeRia.Slot.Slot.Slot385.Condition
{
    public class Slot385ConditionConstants
    {
        public const string IsDoubleRsWithMultiplier = nameof(IsDoubleRsWithMultiplier);
    }
}
