/*
 * Crafting box kinds, numbered explicitly from 1 to 17 and each tagged with a display Value
 * string. Zero matches no member, so default(CraftingBoxTypes) is not a named box.
 */
using Monosyne.Ext;

namespace Slots.Common.Crafting.Enums
{
    public enum CraftingBoxTypes
    {
        [Value("Classic")]
        Classic = 1,
        [Value("Basic")]
        Basic = 2,
        [Value("Chunky")]
        Chunky = 3,
        [Value("Jumbo")]
        Jumbo = 4,
        [Value("Supreme")]
        Supreme = 5,
        [Value("Ultimate")]
        Ultimate = 6,
        [Value("Luxe")]
        Luxe = 7,
        [Value("Deluxe")]
        Deluxe = 8,
        [Value("Special")]
        Special = 9,
        [Value("Christmas")]
        Christmas = 10,
        [Value("XL Special")]
        XLSpecial = 11,
        [Value("Lucky")]
        Lucky = 12,
        [Value("Black")]
        Black = 13,
        [Value("Elite")]
        Elite = 14,
        [Value("Toppings")]
        Toppings = 15,
        [Value("Crave")]
        Crave = 16,
        [Value("Memorial")]
        Memorial = 17,

        // The same boxes under the names other screens read them by
        [Value("Classic")]
        Box = Classic,
        /// <summary>
        /// The aliases reuse both the number and the Value string of their target, so they compare
        /// equal to it.
        /// </summary>
        [Value("XL Special")]
        SpecialXL = XLSpecial,
        [Value("Lucky")]
        Sweet = Lucky,
        /// <summary>
        /// Large shares the number 1 with Classic and Box, so ToString on any of them may return
        /// any of the three names.
        /// </summary>
        [Value("Classic")]
        Large = Classic,
        /// <summary>
        /// Small equals Basic, number 2.
        /// </summary>
        [Value("Basic")]
        Small = Basic
    }
}
