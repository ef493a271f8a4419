/*
 * Plays the Slot366 buy-bonus purchase sequence. It starts the bonus-item animation, dims the text
 * items and sends the purchase request. The light show is held for the configured delay even if
 * the server answers sooner. The response's respin mode is then looked up among the known respin
 * modes to choose which item to highlight as the win.
 */
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup;
using TelmeRia.Slot.Slot.Slot366.BuyBonus.Service;
using TelmeRia.Slot.Slot.Slot366.Features.Respins;
using Monosyne;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot366.BuyBonus
{
	public class Slot366BuyBonusInteractionController : IBuyBonusPurchasePopupInteractionController
	{
		private readonly IBuyBonusConfig _buyBonusConfig;
		private readonly ISlot366RespinsInfoProvider _respinsInfoProvider;
		private readonly Slot366BuyBonusBonusItemsController _bonusItemsController;
		private readonly Slot366BuyBonusTextItemController _textItemsController;
		private readonly Slot366BuyBonusService _buyBonusService;

		public Slot366BuyBonusInteractionController(IBuyBonusConfig buyBonusConfig, ISlot366RespinsInfoProvider respinsInfoProvider,
			Slot366BuyBonusBonusItemsController bonusItemsController, Slot366BuyBonusTextItemController textItemsController,
			Slot366BuyBonusService buyBonusService)
		{
			_buyBonusConfig = buyBonusConfig;
			_respinsInfoProvider = respinsInfoProvider;
			_bonusItemsController = bonusItemsController;
			_textItemsController = textItemsController;
			_buyBonusService = buyBonusService;
		}

		public async Task<bool> InteractAsync(long betValue, CancellationToken token)
		{
			_bonusItemsController.BonusItemsController.Anim();
			_textItemsController.TextItemController.Dim();
			// The request is started before the delay and awaited after it, so the purchase and
			// the light show overlap and the total wait is the longer of the two.
			var resultTask = _buyBonusService.BuyBonusAsync(betValue, token);
			await GameTimer.Wait(_buyBonusConfig.LightShowDelay, token: token);
			var result = await resultTask;
			var rsId = _respinsInfoProvider.RespinModes
				.FirstOrDefault(x => x.Mode == result.ReSpin.ReSpinMode)?.Id;
			// If no known respin mode matches, the win highlight is skipped; the method returns
			// true either way.
			if (!rsId.HasValue) return true;
			_bonusItemsController.BonusItemsController.Win(rsId.Value);
			await GameTimer.Wait(_buyBonusConfig.WinDelay, token: token);
			return true;
		}

		public void Dispose()
		{
			_bonusItemsController.BonusItemsController?.Dispose();
			_textItemsController.TextItemController?.Dispose();
		}
	}
}
