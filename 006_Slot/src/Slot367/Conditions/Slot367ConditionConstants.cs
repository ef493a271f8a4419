/*
 * Holds the string keys that name game conditions, such as the active respin side, respin
 * upgrades, free-spin retriggers, base game and respin recovery.
 */
namespace TelmeRia.Slot.Slot.Slot367.Conditions
{
    public class Slot367ConditionConstants
    {
        /// <summary>
        /// These first four are static fields, not const, so they are not compile-time constants
        /// and cannot serve as case labels.
        /// </summary>
        public static string IsLeftRespinMode = "IsLeftRespinMode";
        public static string IsRightRespinMode = "IsRightRespinMode";
        public static string IsRespinUpgrade = "IsRespinUpgrade";
        public static string IsRespinStartOrRespin = "IsRespinStartOrRespin";
        public const string IsFreeSpinsReTrigger = "IsFreeSpinsReTrigger";
        public const string IsBaseGame = "IsBaseGame";
        public const string IsReSpinsRecovery = "IsReSpinsRecovery";
    }
}
