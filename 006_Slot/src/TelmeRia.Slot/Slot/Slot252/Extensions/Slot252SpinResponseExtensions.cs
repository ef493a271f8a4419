using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot252.Extensions
{
    /// <summary>
    /// What slot 252 reads of a spin response.
    /// </summary>
    internal static class Slot252SpinResponseExtensions
    {
        private const string MegaJackpotCheckpoint = "COLLECT_TOTAL_BET_MULTIPLIER_TO_CALCULATE_SPIN_RESULT";

        /// <summary>
        /// The mega jackpot of that progressive won in the response: once the progressive has reached its size, the total
        /// bet times its prize checkpoint (the checkpoint 252's jackpot panel counts by) plus its prize pool; else none.
        /// </summary>
        public static long GetMegaJackpotWin(this SpinResponse response, int progressiveId, long totalBet)
        {
            if (response == null || !response.TryGetProgressiveState(progressiveId, out var state) ||
                state.progressiveSize <= 0 || state.currentProgress < state.progressiveSize)
            {
                return 0;
            }

            var multiplier = state.checkpoints?.FirstOrDefault(x => x.winType == MegaJackpotCheckpoint)?.ValueAsDouble() ?? 0;
            return (long)(totalBet * multiplier + state.coinsPrizePool);
        }
    }
}
