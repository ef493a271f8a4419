/*
 * Names the social jackpot types, each paired with a Value string.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.SocialJackpot.Model
{
    public enum SocialJackpotType
    {
        [Value("UNKNOWN")]
        Unknown,
        [Value("BET_RANGE_JP")]
        BetRangeJackpot
    }
}
