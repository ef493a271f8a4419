/*
 * Gives fixed jackpot settings: four jackpots, progressive state ids starting at 0, and every
 * free-spins mode active. No icon is ever reported as a jackpot icon.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper;

namespace TelmeRia.Slot.Slot.Slot205.Jackpot
{
    public class Slot205JackpotHelper : IBaseJackpotHelper
    {
        public int JackpotProgressiveStateStartId => 0;
        public int JackpotsCount => 4;
        /// <summary>
        /// This property is static, so the last helper built sets the delay that the popup reads.
        /// </summary>
        public static int AutoClosePopupDelay { get; private set; }

        public Slot205JackpotHelper(Slot205Config config)
        {
            AutoClosePopupDelay = config.DelayAfterShowPopup;
        }

        public bool IsJackpotActive(int freeSpinsModeId) => true;

        public bool IsJackpotIconOnReel(List<List<int>> viewReels, int reelIndex) => false;

        public bool IsJackpotIconOnLastReel(List<List<int>> viewReels) => false;

        public bool IsJackpotIcon(int icon) => false;
    }
}
