/*
 * Holds a machine's offered bets and dynamic max bet settings, replacing nulls with an empty list
 * and a non-dynamic setting whose original max bet is 0, so readers never see null.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Managers.BetsData
{
    // The bets a machine offers (as game features) and its dynamic max bet.
    public class BetsInfoData
    {
        public IList<GameFeatureModel> GameFeatures { get; }
        public DynamicMaxBetData DynamicMaxBetData { get; }

        public BetsInfoData(IList<GameFeatureModel> gameFeatures, DynamicMaxBetData dynamicMaxBetData)
        {
            GameFeatures = gameFeatures ?? new List<GameFeatureModel>();
            DynamicMaxBetData = dynamicMaxBetData ?? new DynamicMaxBetData(false, 0L);
        }
    }

    public class DynamicMaxBetData
    {
        public bool IsDynamicMaxBets { get; }
        /// <summary>
        /// Only meaningful when IsDynamicMaxBets is true; the null fallback sets it to 0.
        /// </summary>
        public long OriginalMaxBetValue { get; }

        public DynamicMaxBetData(bool isDynamicMaxBets, long originalMaxBetValue)
        {
            IsDynamicMaxBets = isDynamicMaxBets;
            OriginalMaxBetValue = originalMaxBetValue;
        }
    }
}
