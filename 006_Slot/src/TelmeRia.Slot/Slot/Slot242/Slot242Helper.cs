using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine;
using TelmeRia.Slot.SlotCommon.Slot242;

namespace TelmeRia.Slot.Slot.Slot242
{
    /// <summary>
    /// Helpers of Slot242 that the slots made after it use as well: a random item of a list (the fake icons the
    /// reels show while they spin), a random icon of the regular engine.
    /// </summary>
    public static class Slot242Helper
    {
        private static readonly Random Random = new Random();

        public static T GetRandomItem<T>(IList<T> items)
        {
            return items[Random.Next(items.Count)];
        }

        /// <summary>A random icon of the regular engine.</summary>
        public static int GetRandomIcon(Slot242RegularConfig regularConfig)
        {
            return GetRandomItem(regularConfig.RegularIconsIds);
        }

        /// <summary>
        /// The win the red pigs of the respins collect, as the response gives it: the pigs' dynamic values on the
        /// reels (each pig's price by the bet), times the bet (a guess: no config reaches this helper to tell the red
        /// pigs from the others).
        /// </summary>
        public static long GetRedPigWin(SpinResponse response, double bet)
        {
            return (long)((response?.GetDynamicIcons()?.Sum(x => x.value) ?? 0) * bet);
        }

        /// <summary>
        /// The super jackpot of that progressive won in the response: once the progressive has reached its size, the
        /// total bet times its prize checkpoint plus its prize pool; else none (as 287's icons data provider counts it).
        /// </summary>
        public static long GetSuperJackpotWin(SpinResponse response, int jackpotId, double totalBet)
        {
            if (response == null || !response.TryGetProgressiveState(jackpotId, out var state) ||
                state.progressiveSize <= 0 || state.currentProgress < state.progressiveSize)
            {
                return 0;
            }

            var multiplier = state.checkpoints?.FirstOrDefault(x => x.winType == "COLLECT_JACKPOT_PRIZE_TO_WIN_AMOUNT")?.ValueAsDouble() ?? 0;
            return (long)(totalBet * multiplier + state.coinsPrizePool);
        }
    }
}
