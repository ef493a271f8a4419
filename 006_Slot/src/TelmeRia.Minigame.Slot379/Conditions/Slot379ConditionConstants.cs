/*
 * Condition names that the registrar uses as keys when registering its conditions; each value
 * equals its field name. Registration is by string, so a key must match exactly wherever the
 * condition is looked up.
 */
namespace TelmeRia.Slot.Slot.Slot379.Conditions
{
    public class Slot379ConditionConstants
    {
        public const string IsBaseGameMode = "IsBaseGameMode";
        public const string IsFreeSpinMode = "IsFreeSpinMode";
        public const string IsFreeSpinsStartFunc = "IsFreeSpinsStartFunc";
        public const string IsFreeSpinsEndFunc = "IsFreeSpinsEndFunc";
        public const string ShouldShowShapeGuaranteedPopup = "ShouldShowShapeGuaranteedPopup";
        public const string IsSuperFreeSpins = "IsSuperFreeSpins";
        public const string IsSuperFreeSpinsStart = "IsSuperFreeSpinsStart";
        public const string IsEndSuperFreeSpins = "IsEndSuperFreeSpins";
        public const string IsEndSuperFreeSpinsCurrentRound = "IsEndSuperFreeSpinsCurrentRound";
        public const string IsSuperFreeSpinsRecovery = "IsSuperFreeSpinsRecovery";
        /// <summary>
        /// The two walking-icons keys are registered with Or conditions that also accept the
        /// start-game model.
        /// </summary>
        public const string IsEndSuperFreeSpinsWalkingIcons = "IsEndSuperFreeSpinsWalkingIcons";
        public const string IsEndSuperFreeSpinsCurrentRoundWalkingIcons = "IsEndSuperFreeSpinsCurrentRoundWalkingIcons";
    }
}
