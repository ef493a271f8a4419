/*
 * Coins payment option that also carries a long coins count.
 */
namespace Slots.Common.Lobby.Model.Payments
{
    public class PetRespinWheelCurrencyInfo : CoinsCurrencyInfo
    {
        public long Coins { get; set; }
    }
}
