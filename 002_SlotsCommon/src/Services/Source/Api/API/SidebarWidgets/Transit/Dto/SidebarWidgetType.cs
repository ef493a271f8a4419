/*
 * Names sidebar widget kinds. 4, 5 and 7 are unused, so the numbers are not contiguous.
 */
namespace Slots.Common.API.Model.SidebarWidgets
{
    public enum SidebarWidgetType
    {
        None = 0,
        Rush = 1,
        Maze = 2,
        Aria = 3,
        MemoryGame = 6,
        Infinity = 8,
        ReelTravelers = 9,
        Album = 10,
        Crafting = 11,
        Snaps = 12,
        Palace = 13,
        Tournaments = 14,
        MarketingAndMonetizationWidgetInApp1 = 15,
        PersonalOffer1 = 16,
        PersonalOffer2 = 17,
        PersonalOffer3 = 18,
        Legions = 19,
        PrizePursuit = 20,
        SpotTheDiff = 21,
        PowerPlay = 22,
        CoinDozer = 23,
        SlotFactory = 24,
        MarketingAndMonetizationWidgetInApp2 = 25
    }
}
