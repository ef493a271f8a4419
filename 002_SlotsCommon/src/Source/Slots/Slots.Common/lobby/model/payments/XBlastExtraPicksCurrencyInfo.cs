/*
 * Coin currency info for extra picks: pick count, previous cost, background image URL.
 */
namespace Slots.Common.Lobby.Model.Payments
{
    public class XBlastExtraPicksCurrencyInfo : CoinsCurrencyInfo
    {        
        public double oldCost { get; set; }
        public int extraPickAmount { get; set; }
        public string backgroundUrl { get; set; }
    }
}
