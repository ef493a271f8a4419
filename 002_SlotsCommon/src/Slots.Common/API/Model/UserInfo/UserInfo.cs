/*
 * Holds daily-bonus data and a dictionary of features keyed by string.
 */
using Monosyne.Ext;
using System.Collections.Generic;

namespace Slots.Common.API.Model.UserInfo
{
    public class UserInfo
    {
        public enum UserFeatureType
        {
            /// <summary>
            /// This attribute string is used as the dictionary key through featureType.String().
            /// </summary>
            [Value("XP_MULTIPLIER")]
            XpMultiplier
        }

        public int dailyBonusCounter { get; set; }
        public int dailyBonusMultiplier { get; set; }
        public long timeTillNextDailyBonus { get; set; }
        public Dictionary<string, UserFeature> features { get; set; }

        public UserFeature GetFeature(UserFeatureType featureType)
        {
            UserFeature result;
            var key = featureType.String();
            // Returns null when the dictionary itself is null or does not contain the key.
            return features == null || !features.TryGetValue(key, out result) 
                ? null
                : result;
        }
    }
}
