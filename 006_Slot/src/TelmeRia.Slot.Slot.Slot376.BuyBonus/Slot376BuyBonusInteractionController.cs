/*
 * Plays the buy-bonus purchase sequence inside the popup. InteractAsync starts the item animation,
 * dims the text and fires the purchase request, then waits out the light-show delay before
 * awaiting the request, so the animation lasts at least that long even if the server answers
 * sooner. A non-zero free-spin mode id from the result highlights the matching item and then waits
 * the win delay. Every path that completes returns true. Dispose disposes both UI controllers it
 * reaches through the injected factories.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup;
using TelmeRia.Slot.Slot.Slot376.BuyBonus.Service;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Providers;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot376.BuyBonus
{
    public class Slot376BuyBonusInteractionController : IBuyBonusPurchasePopupInteractionController, IDisposable
    {
        private readonly IBuyBonusConfig _buyBonusConfig;
        private readonly ISlot376FreeSpinsInfoProvider _freeSpinsInfoProvider;
        private readonly Slot376BuyBonusBonusItemsController _bonusItemsController;
        private readonly Slot376BuyBonusTextItemController _textItemsController;
        private readonly Slot376BuyBonusService _buyBonusService;

        public Slot376BuyBonusInteractionController(IBuyBonusConfig buyBonusConfig, ISlot376FreeSpinsInfoProvider freeSpinsInfoProvider,
            Slot376BuyBonusBonusItemsController bonusItemsController, Slot376BuyBonusTextItemController textItemsController, 
            Slot376BuyBonusService buyBonusService)
        {
            _buyBonusConfig = buyBonusConfig;
            _freeSpinsInfoProvider = freeSpinsInfoProvider;
            _bonusItemsController = bonusItemsController;
            _textItemsController = textItemsController;
            _buyBonusService = buyBonusService;
        }

        public async Task<bool> InteractAsync(long betValue, CancellationToken token)
        {
            _bonusItemsController.BonusItemsController.Anim();
            _textItemsController.TextItemController.Dim();
            
            // The request is started before the delay and awaited after it, so the request and the
            // light show run concurrently; a failure of the request only surfaces once the delay
            // has ended.
            var resultTask = _buyBonusService.BuyBonusAsync(betValue, token);

            await GameTimer.Wait(_buyBonusConfig.LightShowDelay, token: token);

            var result = await resultTask;

            var bonusMode = result.FreeSpinModeId;
            // Mode id 0 skips both the win highlight and the win delay.
            if (bonusMode == 0)
            {
                return true;
            }

            _bonusItemsController.BonusItemsController.Win(bonusMode);
            
            await GameTimer.Wait(_buyBonusConfig.WinDelay, token: token);

            return true;
        }

        public void Dispose()
        {
            // Null-conditional because the inner controllers may never have been created.
            _bonusItemsController.BonusItemsController?.Dispose();
            _textItemsController.TextItemController?.Dispose();
        }
    }
}
