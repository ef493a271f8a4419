using System.Linq;
using Slots.Common.API.Model.Machine;
using TelmeRia.Slot.SlotCommon.Slot159;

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

        /// <summary>
        /// A long icon covers its reel: where the server names one on a reel, each place of that reel shows it (a guess from
        /// the slot params' long icons, as high as the reel).
        /// </summary>
        public static void ChangeSpinResult(SpinResult spinResult)
        {
            if (spinResult?.viewReels == null)
            {
                return;
            }

            foreach (var reel in spinResult.viewReels)
            {
                var longIcon = reel.FirstOrDefault(icon => Slot159Constants.LongIcons.Contains(icon));
                if (Slot159Constants.LongIcons.Contains(longIcon))
                {
                    for (var place = 0; place < reel.Count; place++)
                    {
                        reel[place] = longIcon;
                    }
                }
            }
        }
    }
}
