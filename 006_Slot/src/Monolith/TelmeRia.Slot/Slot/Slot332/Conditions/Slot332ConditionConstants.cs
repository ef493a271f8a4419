/*
 * Defines condition keys whose string values equal their own identifiers, for use when registering
 * conditions.
 */
namespace TelmeRia.Slot.Slot.Slot332.Conditions
{
    public class Slot332ConditionConstants
    {
        public const string IsAnyWildOnReel = nameof(IsAnyWildOnReel);
        public const string IsAnyWildOnReels = nameof(IsAnyWildOnReels);
        public const string IsRisingWildFeatureTriggered = nameof(IsRisingWildFeatureTriggered);
    }
}
