/*
 * Holds the string keys used for this game's conditions; each constant's value matches its own
 * name.
 */
namespace TelmeRia.Slot.Slot.Slot349
{
    public class Slot349ConditionConstants
    {
        public const string IsBaseGame = "IsBaseGame";
        public const string IsFreeSpinsStart = "IsFreeSpinsStart";
        public const string IsAnyWildOnReels = "IsAnyWildOnReels";
        public const string IsReSpins = "IsReSpins";
        public const string IsFirstReSpin = "IsFirstReSpin";
        public const string IsReSpinsRecovery = "IsReSpinsRecovery";
        public const string IsLastReSpin = "IsLastReSpin";
    }
}
