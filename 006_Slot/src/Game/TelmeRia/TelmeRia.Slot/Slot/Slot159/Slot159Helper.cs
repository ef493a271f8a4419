using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot159
{
    /// <summary>
    /// What the Slot159 components share: whether the jackpot tower is full, whether a prize can be collected, and the
    /// state of a button.
    /// </summary>
    public static class Slot159Helper
    {
        private const string EnabledButtonState = "up";
        private const string DisabledButtonState = "dis";

        /// <summary>The jackpot is activated when its tower's progress has climbed past the tower's last level.</summary>
        public static bool IsJackpotActivated(ProgressiveState state) => state != null && state.currentProgress >= state.progressiveSize;

        public static bool CanCollectPrize(long prize) => prize > 0;

        public static string GetButtonState(bool isEnable) => isEnable ? EnabledButtonState : DisabledButtonState;
    }
}
