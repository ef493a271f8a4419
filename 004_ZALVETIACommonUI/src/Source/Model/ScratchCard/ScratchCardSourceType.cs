/*
 * Sources of a scratch card. Each Value string matches its member name, except WHEEL_SERVICE,
 * whose string holds a hyphen that a C# identifier cannot contain.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.ScratchCard.Models
{
    public enum ScratchCardSourceType
    {
        [Value("PROGRESSION_PATH_REWARD")]
        PROGRESSION_PATH_REWARD,
        [Value("POWER_CHASE")]
        POWER_CHASE,
        [Value("COLLECTIBLES_BINGO")]
        COLLECTIBLES_BINGO,
        [Value("STAR_SHOP_SERVICE")]
        STAR_SHOP_SERVICE,
        [Value("SCAPES_CHAPTER_REWARD")]
        SCAPES_CHAPTER_REWARD,
        [Value("WHEEL-SERVICE")]
        WHEEL_SERVICE,
        [Value("UNKNOWN")]
        UNKNOWN
    }
}
