/*
 * Holds string constants, each equal to its own field name, so worker keys are spelled in one
 * place instead of repeated as literals.
 */
namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Having no access modifier, the class is internal to its assembly. Its members are const, so
    /// their values are copied into calling code when it compiles.
    /// </summary>
    class Workers
    {
        public const string CombineAnimation = "CombineAnimation";
        public const string HideBadge = "HideBadge";
        public const string UpdateCounter = "UpdateCounter";
        public const string StartFreeSpinsPopup = "StartFreeSpinsPopup";
        public const string UpdateProgress = "UpdateProgress";
        public const string BeginFreeSpins = "BeginFreeSpins";
        public const string ChestState = "ChestState";
        public const string CompositeEndFreespin = "CompositeEndFreespin";
        /// <summary>
        /// The value keeps the field name's exact spelling, so code matching on it must use the
        /// same letters.
        /// </summary>
        public const string CompositeSrartFreespin = "CompositeSrartFreespin";
        public const string CompositeRecoveryFreespin = "CompositeRecoveryFreespin";
        public const string EndFreeSpins = "EndFreeSpins";
        public const string JackpotProgressionSwitcher = "JackpotProgressionSwitcher";
        public const string JackpotProgressionRecovery = "JackpotProgressionRecovery";
        public const string ResetJackpotProgression = "ResetJackpotProgression";
        public const string CompositeJackpotProgression = "CompositeJackpotProgression";
        public const string RegularStopAnimation = "RegularStopAnimation";
        public const string ScatterStopAnimation = "ScatterStopAnimation";
        public const string FreeSpinStopAnimation = "FreeSpinStopAnimation";
        public const string FreeSpinLineAnimation = "FreeSpinLineAnimation";
    }
}
