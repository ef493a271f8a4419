/*
 * Shows something asynchronously and cancellably, returning a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup
{
    public interface IBuyBonusPurchasePopupShowController
    {
        Task<bool> ShowAsync(CancellationToken token);
    }
}
