/*
 * Coins option that adds a background URL and a collectibles package id.
 */
namespace Slots.Common.Lobby.Model.Payments
{
    // Used for LevelRushXPMultiplier only
    public class LevelRushXpMultiplierCurrencyInfo : CoinsCurrencyInfo
    {
        public string BackgroundUrl { get; set; }
        
        public int CollectiblesPackageId { get; set; } 
    }
}
