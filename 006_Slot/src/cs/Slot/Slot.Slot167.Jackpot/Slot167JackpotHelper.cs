/*
 * Jackpot helper for this slot, with three jackpots on the Slot167Constants.JackpotIconIds icons
 * and IsJackpotActive returning true for any free-spins mode id.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper;

namespace TelmeRia.Slot.Slot.Slot167.Jackpot
{
    internal class Slot167JackpotHelper : BaseMultiIconsJackpotHelper, IMultiIconsJackpotHelper, IBaseJackpotHelper
    {
        public int JackpotsCount => 3;
        public override IList<int> JackpotIconIds => Slot167Constants.JackpotIconIds;

        public bool IsJackpotActive(int freeSpinsModeId)
            => true;

        /// <summary>
        /// These explicit IBaseJackpotHelper members forward to the base class implementations.
        /// </summary>
        int IBaseJackpotHelper.JackpotProgressiveStateStartId =>
            JackpotProgressiveStateStartId;

        bool IBaseJackpotHelper.IsJackpotIconOnReel(List<List<int>> viewReels, int reelIndex) =>
            base.IsJackpotIconOnReel(viewReels, reelIndex);

        bool IBaseJackpotHelper.IsJackpotIconOnLastReel(List<List<int>> viewReels) =>
            base.IsJackpotIconOnLastReel(viewReels);
    }
}
