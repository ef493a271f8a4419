/*
 * Turns a book item collect response into a prize type string, checked in priority order. A
 * positive balance in the first currency entry gives PickAgain, otherwise a positive collect win
 * gives Coins, otherwise a free spins win gives FreeSpins.
 */
using System.Linq;
using TelmeRia.Shared.Slot.Book;
using TelmeRia.Slot.Slot.Slot270.Book;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot270
{
    public class Slot270BookCardTypeProvider
    {
        public string GetCardType(BookItemCollectResponse result)
        {
            var prizeType = "";
            // A null CurrencyBalance makes both lifted comparisons false, so a null list is
            // treated like an empty one. Only the first entry's balance is looked at.
            if (result.CurrencyBalance?.Count > 0 && result.CurrencyBalance?.First().balance > 0)
            {
                prizeType = BookPrizeDetailsType.PickAgain.String();
                return prizeType;
            }

            if (result.collectWin > 0)
            {
                prizeType = BookPrizeDetailsType.Coins.String();
                return prizeType;
            }

            if (result.freeSpinsWin)
            {
                prizeType = BookPrizeDetailsType.FreeSpins.String();
            }

            return prizeType;
        }
    }
}
