/*
 * Scratch card tiers. GOLD is paired with "Golden", and UNKNOWN carries no Value string.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.ScratchCard.Models
{
    public enum ScratchCardType
    {
        [Value("Silver")]
        SILVER,
        [Value("Golden")]
        GOLD,
        [Value("Diamond")]
        DIAMOND,
        UNKNOWN
    }
}
