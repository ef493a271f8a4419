/*
 * Refreshes asynchronously, exposes the current bet as a long, and steps the bet up or down
 * through void calls.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Bets
{
    public interface IBuyBonusBetManager
    {
        Task UpdateAsync(CancellationToken token);
        
        long CurrentBetValue { get; }
        
        void IncreaseBet();
        
        void DecreaseBet();
    }
}
