using System;

namespace TelmeRia.Slot.Components.ProgressPanel
{
    #region Progress information

    class ProgressResult
    {
        /// <summary>
        /// Include bonus
        /// </summary>
        public bool IsBonus = false;

        /// <summary>
        /// Include minigame
        /// </summary>
        public bool IsMinigame = false;

        /// <summary>
        /// Include coins
        /// </summary>
        public bool IsCoins = false;
    }

    #endregion
}
