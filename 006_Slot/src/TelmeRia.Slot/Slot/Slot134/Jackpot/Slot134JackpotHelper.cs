/*
 * Gives the shared jackpot code slot 134's rules: the icon and count come from Slot134Constants,
 * every free spins mode is active, and only that one id counts as a jackpot icon.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper;

namespace TelmeRia.Slot.Slot.Slot134.Jackpot
{
    /// <summary>Slot 134's jackpot: one jackpot icon (Slot134Constants.JackpotIconId), five jackpots, active in every mode.</summary>
    internal class Slot134JackpotHelper : BaseJackpotHelper, IJackpotHelper
    {
        public int JackpotIconId => Slot134Constants.JackpotIconId;

        public int JackpotsCount => Slot134Constants.JackpotsCount;

        public bool IsJackpotActive(int freeSpinsModeId) => true;

        public override bool IsJackpotIcon(int icon) => icon == JackpotIconId;

        /// <summary>
        /// The explicit IBaseJackpotHelper members forward to the base class's members of the same
        /// names.
        /// </summary>
        int IBaseJackpotHelper.JackpotProgressiveStateStartId => JackpotProgressiveStateStartId;

        bool IBaseJackpotHelper.IsJackpotIconOnReel(List<List<int>> viewReels, int reelIndex) =>
            IsJackpotIconOnReel(viewReels, reelIndex);

        bool IBaseJackpotHelper.IsJackpotIconOnLastReel(List<List<int>> viewReels) =>
            IsJackpotIconOnLastReel(viewReels);
    }
}
