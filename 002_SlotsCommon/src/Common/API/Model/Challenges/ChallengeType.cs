/*
 * Challenge kinds, each tagged with a string, mostly upper case while the seasonal ones keep mixed
 * case.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Challenges
{
    public enum ChallengeType
    {
        [Value("NONE")]
        None,
        [Value("INFINITY")]
        Infinity,
        [Value("DAILY")]
        Daily,
        [Value("EXPLORER")]
        Explorer,
        [Value("POWER")]
        Power,
        [Value("MASTER")]
        Master,
        [Value("ChristmasIsComing")]
        ChristmasIsComing,
        [Value("MoreSanta")]
        MoreSanta,
        [Value("PowerShotSanta")]
        PowerShotSanta,
        [Value("EvergreenGifts")]
        EvergreenGifts,
        [Value("DISCO")]
        Disco,
        [Value("CUSTOM")]
        Custom,
        /// <summary>
        /// Unsupported alone has no Value tag; its implicit value is 12, one past Custom.
        /// </summary>
        Unsupported,
    }
}
