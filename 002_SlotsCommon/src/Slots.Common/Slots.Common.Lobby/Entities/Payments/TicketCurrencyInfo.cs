/*
 * Coins currency info extended with a ticket package id.
 */
namespace Slots.Common.Lobby.Model.Payments
{
    public class TicketCurrencyInfo : CoinsCurrencyInfo
    {
        public long ticketPackageId { get; set; }
    }
}
