/*
 * Kinds of booster indicator, each paired with a Value string; CraftingPoints carries a tag that
 * does not match its member name, so look it up by tag, not by name.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.BoosterIndicator
{
    public enum BoosterIndicatorType
    {
        [Value("")]
        None = 0,
        [Value("palaceLeaves")]
        PalaceLeaves = 1,
        [Value("palaceStars")]
        PalaceStars = 2,
        [Value("starShopBooster")]
        StarShopBooster = 3,
        [Value("cookingPointsBooster")]
        CraftingPoints = 4
    }
}
