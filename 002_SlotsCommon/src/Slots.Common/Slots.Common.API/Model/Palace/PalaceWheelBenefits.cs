/*
 * Palace wheel benefit kinds, each mapped through its Value attribute to an icon name string,
 * numbered consecutively from Coins at 0, the default, to JokerChest at 6.
 */
using Monosyne.Ext;
namespace Slots.Common.API.Model.Palace
{
    public enum PalaceWheelBenefits
    {
        [Value( "coinsIcon" )]
        Coins = 0,
        [Value( "jackpotIcon" )]
        Jackpot = 1,
        [Value( "rapidPalaceBonusIcon" )]
        Rapid = 2,
        [Value( "starsBoosterIcon" )]
        Stars = 3,
        [Value( "duplexPalaceBonusIcon" )]
        Duplex = 4,
        [Value( "treatsIcon" )]
        Treats = 5,
        [Value( "jokerChestIcon" )]
        JokerChest = 6
    }
}
