/*
 * Shared jackpot constants: the popup scene path, holder node names, a progressive state start id,
 * and several timing and counting values.
 */
namespace TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot
{
    public static class JackpotConstants
    {
        public const string PopupPath = "slot/popups/jackpot/scene.object";

        public const string JackpotDarknessHolder = "jackpot_darkness";
        public const string TextHolder = "text";

        public const int JackpotProgressiveStateStartId = 1;
        public const int JackpotAnimationAdditionalDuration = 500;
        
        public const int WinningJackpotCountingTime = 2000;
        public const int CountingTime = 30000;
        /// <summary>
        /// Both are double constants set from float literals; 1000 and 100 are exact in float, so
        /// the doubles hold exactly 1000 and 100.
        /// </summary>
        public const double CountingDelta = 1000.0f;
        public const double DoNotCountUntil = 100f;
    }
}
