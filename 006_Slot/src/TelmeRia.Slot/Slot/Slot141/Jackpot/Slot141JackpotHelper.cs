/*
 * Describes slot 141's jackpots to the shared multi-icon jackpot code: five jackpots, icon ids
 * from Slot141Constants, and a jackpot that is active for any free spins mode id. The explicit
 * IBaseJackpotHelper members forward to the base class.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper;

namespace TelmeRia.Slot.Slot.Slot141.Jackpot
{
    /// <summary>Slot 141's jackpots: five, won by its jackpot icons, in the regular spins.</summary>
    internal class Slot141JackpotHelper : BaseMultiIconsJackpotHelper, IMultiIconsJackpotHelper, IBaseJackpotHelper
    {
        public int JackpotsCount => 5;
        public override IList<int> JackpotIconIds => Slot141Constants.JackpotIconIds;

        public bool IsJackpotActive(int freeSpinsModeId)
            => true;

        int IBaseJackpotHelper.JackpotProgressiveStateStartId =>
            JackpotProgressiveStateStartId;

        /// <summary>
        /// Callers that go through IBaseJackpotHelper get the base class checks unchanged.
        /// </summary>
        bool IBaseJackpotHelper.IsJackpotIconOnReel(List<List<int>> viewReels, int reelIndex) =>
            base.IsJackpotIconOnReel(viewReels, reelIndex);

        bool IBaseJackpotHelper.IsJackpotIconOnLastReel(List<List<int>> viewReels) =>
            base.IsJackpotIconOnLastReel(viewReels);
    }
}
