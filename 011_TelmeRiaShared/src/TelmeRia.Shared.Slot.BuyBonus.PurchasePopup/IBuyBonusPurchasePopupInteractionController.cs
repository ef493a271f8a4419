/*
 * Returns a bool asynchronously for a long bet value, and is disposable.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup
{
    public interface IBuyBonusPurchasePopupInteractionController: IDisposable
    {
        Task<bool> InteractAsync(long betValue, CancellationToken token);
    }
}
