/*
 * Returns a list of long bets asynchronously, with no token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Bets
{
    public interface IBuyBonusBetsDataProvider
    {
        Task<IList<long>> GetBetsAsync();
    }
}
