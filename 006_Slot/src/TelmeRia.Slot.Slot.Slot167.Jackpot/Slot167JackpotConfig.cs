/*
 * Jackpot settings: a win needs 20 icons, there is at most one jackpot on the reels, and there is
 * no after-stop delay.
 */
namespace TelmeRia.Slot.Slot.Slot167.Jackpot {
    using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot;



    class Slot167JackpotConfig : JackpotConfig {
        public Slot167JackpotConfig() {
            JackpotMinimumIconsToWin = 20;
            MaxJackpotsOnReels = new[] { 1 };
            SlotAfterStopDelay = 0;
        }
    }
}
