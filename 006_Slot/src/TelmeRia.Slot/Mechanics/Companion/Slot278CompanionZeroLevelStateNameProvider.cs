/*
 * Supplies the fixed base state names used for level 0, with an empty name for the upgrade
 * reaction.
 */
namespace TelmeRia.Slot.Slot.Slot278.Companion
{
    public class Slot278CompanionZeroLevelStateNameProvider : ISlot278CompanionStateNameProvider
    {
        public string Idle => "idle_base_1";
        public string ReactToReels => "idle_base_react_to_reels";
        public string ReactToProgress => "idle_base_react_to_trail";
        public string ReactToUpgrade => string.Empty;
    }
}
