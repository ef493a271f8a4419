/*
 * Tracks the lowest card price that the player's gems must cover. The price is read from the book
 * feature page at initialization and again for every received start-game response. Each start-game
 * response also broadcasts the gem count, the current book page and the response itself as shared
 * events. Chest prize lookups read the page's max bonus prizes and return 0 for indexes past the
 * list.
 */
using TelmeRia.Slot.SlotMarket;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using System.Linq;
using Slots.Common.API;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot179.StateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using Slots.Common.Slot;
using XLog;
using SharedSlot179Events = TelmeRia.Shared.Slot.SlotCommon.Slot179.Slot179Events;
using StartGameResponse = TelmeRia.Core.ReelNetAPI.StartGameResponse;
using TelmeRia.Slot.SlotCommon.Slot179;

namespace TelmeRia.Slot.Slot.Slot179
{
	internal class Slot179RequestHelperComponent : BaseSlotMarketRequestHelperComponent
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("Slot179RequestHelperComponent");

		private int _minimumPrice = 0;

		public Slot179RequestHelperComponent(IGameService gameService) : base(gameService, Log)
		{
		}

		public override void Initialize()
		{
			base.Initialize();
			// Seeds the price from the start-game response already held by the environment, before
			// any new one arrives.
			_minimumPrice = GetMinimumPrice(MachineEnvironment.ResponseWrapper.REStartGameResponse);
		}

		protected override void OnStartGameReceived(StartGameResponse startGame)
		{
			var gems = startGame.SpinResponse.GetAdditionalItemsFeature();
			_minimumPrice = GetMinimumPrice(startGame);
			var page = startGame.SpinResponse.GetBookFeatureCurrentPage();

			MachineEnvironment.EventAggregator.SendMessageAsync(new SharedSlot179Events.GemsCountChanged(gems));
			MachineEnvironment.EventAggregator.SendMessageAsync(new SharedSlot179Events.BookPageChanged(page));
			MachineEnvironment.EventAggregator.SendMessageAsync(new SharedSlot179Events.StartGameReceived(startGame));
		}

		public int GetMaxChestPrize(SpinResponse response, int chestIndex)
		{
			var page = response.GetBookFeatureCurrentPage();

			if (chestIndex >= page.maxBonusPrizes.Count)
			{
				return 0;
			}

			return page.maxBonusPrizes[chestIndex];
		}

		public int GetMaxChestPrize(int chestIndex)
		{
			// Reads from the spin response of the last received start game.
			return GetMaxChestPrize(LastStartGame.SpinResponse, chestIndex);
		}

		public static int GetGemsCount(SpinResult spinResult)
		{
			// Gems come from the single value of the first ADDITIONAL_ITEMS feature; missing
			// features, or any other count of values, give 0.
			var value = spinResult.features?.FirstOrDefault(x => x.triggerType == "ADDITIONAL_ITEMS");
			if (value?.values == null || value.values.Count != 1)
			{
				return 0;
			}

			return System.Convert.ToInt32(value.values[0]);
		}

		protected virtual int GetMinimumPrice(StartGameResponse startGame)
		{
			var page = startGame.SpinResponse.GetBookFeatureCurrentPage();
			// Counts the cards whose collection is complete and uses that count as the index into
			// cardPrices; for example, two completed cards select cardPrices[2].
			var index = page.complexCardMessages.Count(x => x.collectedCardsCount >= x.cardsCount);

			return page.cardPrices[index];
		}
		
		public override bool IsEnoughGemsToBuyCard(int gemsCount)
		{
			// Compared against the price cached by the latest Initialize or start-game response.
			return gemsCount >= _minimumPrice;
		}
	}
}
