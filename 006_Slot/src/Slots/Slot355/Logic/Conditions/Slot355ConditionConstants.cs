/*
 * String keys under which the registrar publishes two slot-specific conditions, so they can be
 * looked up by name.
 */
namespace TelmeRia.Slot.Slot.Slot355.Conditions
{
    public class Slot355ConditionConstants
    {
        public const string StandardTransitionToFreeSpins = "StandardTransitionToFreeSpins";
        public const string HasExplosions = "HasExplosions";
    }
}
