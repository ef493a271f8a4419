/*
 * Holds string keys naming conditions for this game: mode-change and extra-spin flags, checks for
 * any free spins, the 4x5 type group, jackpot progression and multiplier icons, specific free-spin
 * variants, and three plain free-spin names.
 */
namespace TelmeRia.Slot.Slot.Slot286
{
    public class Slot286ConditionConstants
    {
        /// <summary>
        /// Every value equals its member name. Renaming a member therefore leaves the key unchanged
        /// unless the string is edited too.
        /// </summary>
        public const string IsChangingMode = "IsChangingMode";
        public const string IsModeExtraSpins = "IsModeExtraSpins";
        public const string IsAnyFreeSpins = "IsAnyFreeSpins";
        public const string IsOneOf4x5Types = "IsOneOf4x5Types";
        public const string IsOneOfJackpotProgression = "IsOneOfJackpotProgression";
        public const string IsOneOfMultiplier = "IsOneOfMultiplier";
        
        public const string IsFreeSpins4x5 = "IsFreeSpins4x5";
        public const string IsFreeSpins6x5 = "IsFreeSpins6x5";
        public const string IsFreeSpins4x5Progression = "IsFreeSpins4x5Progression";
        public const string IsFreeSpins6x5MamaPapa = "IsFreeSpins6x5MamaPapa";
        public const string IsFreeSpins4x5MamaBaby = "IsFreeSpins4x5MamaBaby";
        public const string IsFreeSpins6x5PapaBaby = "IsFreeSpins6x5PapaBaby";
        public const string IsFreeSpins6x5PapaMamaBaby = "IsFreeSpins6x5PapaMamaBaby";
        
        /// <summary>
        /// Each of these three matches the string of an Is constant above, minus the Is prefix.
        /// </summary>
        public const string FreeSpins4x5 = "FreeSpins4x5";
        public const string FreeSpins6x5 = "FreeSpins6x5";
        public const string FreeSpins4x5Progression = "FreeSpins4x5Progression";
    }
}
