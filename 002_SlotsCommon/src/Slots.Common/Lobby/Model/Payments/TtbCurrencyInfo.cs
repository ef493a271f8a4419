/*
 * Coin payment details with an extra crafting package id.
 */
namespace Slots.Common.Lobby.Model.Payments
{
    public class TtbCurrencyInfo : CoinsCurrencyInfo
    {
        public long craftingPackageId { get; set; }
    }
}
