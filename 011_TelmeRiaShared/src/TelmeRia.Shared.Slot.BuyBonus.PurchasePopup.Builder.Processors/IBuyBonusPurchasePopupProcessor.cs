/*
 * Generic over a UiControl subtype: ProcessAsync runs asynchronously without a control, and
 * PostProcess receives a control of that subtype synchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Screen;

namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder.Processors
{
    public interface IBuyBonusPurchasePopupProcessor<TUiControl> where TUiControl : UiControl
    {
        Task ProcessAsync(CancellationToken token);
        
        void PostProcess(TUiControl control);
    }
}
