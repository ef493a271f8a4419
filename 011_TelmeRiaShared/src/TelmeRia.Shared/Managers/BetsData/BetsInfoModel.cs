using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Managers.BetsData
{
    // The bets a feature manager offers, sorted by value, with where the max bets start when the max bet is dynamic.
    public class BetsInfoModel
    {
        public IEnumerable<GameFeatureModel> AvailableBets { get; }
        public DynamicMaxBetInfo DynamicMaxBetInfo { get; }

        public bool IsDynamicMaxBet => DynamicMaxBetInfo != null && DynamicMaxBetInfo.IsDynamicMaxBet;

        // The index of the lowest bet that counts as a max bet, and its value.
        public int MinMaxBetFeatureIndex { get; }
        public long MinMaxBet { get; }

        public BetsInfoModel(List<GameFeatureModel> availableBets, DynamicMaxBetInfo dynamicMaxBetInfo)
        {
            AvailableBets = availableBets;
            DynamicMaxBetInfo = dynamicMaxBetInfo;

            if (!IsDynamicMaxBet || availableBets.Count == 0)
            {
                return;
            }

            var index = availableBets.FindIndex(bet => bet.Value >= dynamicMaxBetInfo.OriginalMaxBet);
            MinMaxBetFeatureIndex = index == -1 ? availableBets.Count - 1 : index;
            MinMaxBet = availableBets[MinMaxBetFeatureIndex].Value;
        }
    }
}
