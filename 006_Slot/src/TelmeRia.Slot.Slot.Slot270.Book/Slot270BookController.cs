/*
 * Extends the book controller for this slot. It chooses which page to show when the popup opens,
 * restores an unfinished pick-again and turns collect responses into coins, free spins or super
 * free spins. ProcessWinActionAsync records the opened card and the new watermark count, then
 * checks the free-spin, coin, pick-again and completed-page branches in that order; more than one
 * can apply to a single response. The free-spin paths rewrite the current spin response through
 * ChangeResponse, resume the state machine and close the popup. Winning pick-again sets
 * _isPickAgainEnabled and unlocks the unopened cards. The next response processed while that flag
 * is set clears both pick-again flags.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Book;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot270.Configs;
using TelmeRia.Slot.Slot.Slot270.StickyWatermarks;
using TelmeRia.Slot.Slot.Slot270.SwapIconsFeature;
using TelmeRia.Slot.SlotMarket;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot270.Book
{
	public class Slot270BookController : BookController
	{
		private readonly ISpinStopFooter _footer;
		private readonly IStickyWatermarkController _stickyWatermarkController;
		private readonly IGameSession _gameSession;
		private readonly Slot270FreeSpinsModeIdConfig _modeIdConfig;
		private readonly Slot270SwapIconsFeatureDataProvider _swapDataProvider;
		private readonly Slot270SwapIconsFeaturePanelController _featurePanelController;
		private readonly IGameStateMachine<SpinResponse> _stateMachine;
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		private readonly IAverageBetCorrector _averageBetCorrector;
		private readonly Slot270MultiEngineFakeReelsController _fakeReelsController;
		private readonly Slot270BookCardTypeProvider _bookCardTypeProvider;
		private readonly IBookPageCompletedDataProvider _pageCompletedDataProvider;

		public Slot270BookController(IBookDataProvider bookDataProvider,
			Slot270BookPopupController bookPopupController,
			ISlotMarketRequestHelper requestHelper,
			ISpinStopFooter footer,
			IStickyWatermarkController stickyWatermarkController,
			IGameSession gameSession,
			Slot270FreeSpinsModeIdConfig modeIdConfig,
			Slot270SwapIconsFeatureDataProvider swapDataProvider,
			Slot270SwapIconsFeaturePanelController featurePanelController,
			IGameStateMachine<SpinResponse> stateMachine,
			IResponseProvider<SpinResponse> responseProvider,
			IAverageBetCorrector averageBetCorrector,
			Slot270MultiEngineFakeReelsController fakeReelsController,
			Slot270BookCardTypeProvider bookCardTypeProvider,
			IMachineOpenPopupManager popupManager,
			IBookPageCompletedDataProvider pageCompletedDataProvider) : base(bookDataProvider, bookPopupController, requestHelper, popupManager)
		{
			_footer = footer;
			_stickyWatermarkController = stickyWatermarkController;
			_gameSession = gameSession;
			_modeIdConfig = modeIdConfig;
			_swapDataProvider = swapDataProvider;
			_featurePanelController = featurePanelController;
			_stateMachine = stateMachine;
			_responseProvider = responseProvider;
			_averageBetCorrector = averageBetCorrector;
			_fakeReelsController = fakeReelsController;
			_bookCardTypeProvider = bookCardTypeProvider;
			_pageCompletedDataProvider = pageCompletedDataProvider;
		}

		private void ResetTotalWinField()
		{
			_footer.ResetWin();
		}

		private void UpdateUserBalance(long winAmount)
		{
			_gameSession.AddToCoins(winAmount);
		}

		public override void RunBeforeMainPopupShowActions()
		{
			// When super free spins appear, the page shown is the one before the current page,
			// wrapped through CorrectPageId, and the super free spins sequence starts from it.
			bool isSuperFreeSpinStage = _responseProvider.Current.IsSuperFreeSpinsAppear();

			var pageIndex = isSuperFreeSpinStage ? CorrectPageId(_currentPageIndex - 1) : CorrectPageId(_currentPageIndex);

			UpdateActivePage(pageIndex);

			if (isSuperFreeSpinStage)
			{
				StartBeforeSuperFreeSpinsAnimation(pageIndex);
			}
		}

		private int CorrectPageId(int pageId)
		{
			// Wraps -1 to the last page index. With current page 0 and 5 pages, 0 - 1 = -1 becomes
			// 4.
			return pageId == -1 ? _pagesCount : pageId;
		}

		public override void AddCustomInitializeActions()
		{
			ResetTotalWinField();

			// Only the starting page's opened cards are checked for an uncollected pick-again.
			InitPickAgainRestore(_selectedCardIndexList[_currentPageIndex]);
		}

		//Случай, когда PickAgain не был собран
		private void InitPickAgainRestore(List<SlotBookItem> prizeMessages)
		{
			foreach (var item in prizeMessages)
			{
				// The card type is parsed with Coins as the fallback. Any PickAgain entry with a
				// positive value on the page sets the restore flag.
				if (item.CardType.ParseValuedEnum(BookPrizeDetailsType.Coins) == BookPrizeDetailsType.PickAgain && item.CardValue > 0)
				{
					_isPickAgainRestore = true;
				}
			}
		}

		public override async Task ProcessWinActionAsync(int selection, BookItemCollectResponse result, CancellationToken token)
		{
			// Pick-again counts as won when the first currency balance entry is positive. An empty
			// list means it was not won.
			var isPickAgainWon = result.CurrencyBalance.Count > 0 && result.CurrencyBalance.First().balance > 0;

			var cardType = _bookCardTypeProvider.GetCardType(result);

			// The card is recorded before any branch runs, so GetUnopenedItemIndexesList already
			// excludes it.
			_selectedCardIndexList[_currentPageIndex].Add(new SlotBookItem(selection, cardType, result.collectWin));
			SetTotalWatermarkCounters(result.gemsCount);

			// Modes that complete a page skip this branch and are handled by the completed-page
			// check further down.
			if (result.freeSpinsWin && !_pageCompletedDataProvider.IsPageCompleted(result.freeSpinModeId))
			{
				await FreeSpinActionsAsync(selection, result.freeSpinModeId, result.freeSpinsCount,
					result.freeSpinsMultiplier, token);
			}

			if (result.collectWin > 0)
			{
				await WinCoinsActionsAsync(selection, result.collectWin, token);
			}

			// Reads the flag as it stood before this response. A pick-again won in this same
			// response is set afterwards and survives this call.
			if (_isPickAgainEnabled)
			{
				SwitchPricesStateEnabled();
			}

			if (isPickAgainWon)
			{
				await StartPickAgainWinActionAsync(selection, token);
			}

			if (_pageCompletedDataProvider.IsPageCompleted(result.freeSpinModeId))
			{
				await SuperFreeSpinsWinActionAsync(result.freeSpinsCount, result.freeSpinModeId, result.progressiveStates);
			}
		}

		private async Task WinCoinsActionsAsync(int cardId, double collectWin, CancellationToken token)
		{
			// A running total since InitializeCounters reset it to 0. The footer shows this total,
			// while the balance receives only this card's amount.
			_watermarkWinAmount += collectWin;

			var stateSelected = (int)CardStates.Selected;
			_bookPopupController.SetItemWinState(cardId, stateSelected);

			// During pick-again, the card first shows half the amount and plays its selected
			// state, then shows the full amount and is unlocked again. For example, 200 is shown
			// as 100, then 200.
			if (_isPickAgainEnabled || _isPickAgainRestore)
			{
				_bookPopupController.SetItemWinAmount(cardId, collectWin / 2);
				await _bookPopupController.UnlockItemAsync(cardId, token);
				await _bookPopupController.SetItemStateAsync(cardId, BookSoundStates.selected.ToString(), token);
			}

			_bookPopupController.SetItemWinAmount(cardId, collectWin);

			await _bookPopupController.UnlockItemAsync(cardId, token);

			// The cast drops the fraction, so 12.7 adds 12 coins.
			UpdateUserBalance((long)collectWin);

			_footer.SetWin((long)_watermarkWinAmount, 0);
		}

		private async Task FreeSpinActionsAsync(int cardId, int freeSpinsModeId, int freeSpinsCount, int freeSpinsMultiplier, CancellationToken token)
		{
			var stateFreespin = (int)CardStates.Freespin;
			_bookPopupController.SetItemWinState(cardId, stateFreespin);

			await _bookPopupController.UnlockItemAsync(cardId, token);

			// The popup closes before the spin response is rewritten and the state machine
			// resumes.
			_bookPopupController.Close();

			ResetFreeSpinsPanel();

			int freeSpinModeId = GetCorrectFreeSpinsModeId(freeSpinsModeId, freeSpinsMultiplier);
			ChangeResponse(freeSpinsCount, freeSpinModeId);

			// The average bet is set from the mode id as received, not the id that
			// GetCorrectFreeSpinsModeId may have replaced.
			_averageBetCorrector.ManuallySetAverageBetId(freeSpinsModeId);
		}

		private void SetTotalWatermarkCounters(int count)
		{
			_bookPopupController.SetWatermarkCount(count);
			_stickyWatermarkController.SetCurrentProgress(count);
			// The server's gemsCount replaces the local balance that CollectItemAsync uses for the
			// next affordability check.
			_watermarkBalance = count;
		}

		private async Task SuperFreeSpinsWinActionAsync(int freeSpinsCount, int freeSpinsModeId, IEnumerable<ProgressiveState> progressiveStates)
		{
			await _bookPopupController.RunCompletePageAnimationAsync();

			SetFreeSpinsPanel(progressiveStates, out int currentProgressId);

			ChangeResponse(freeSpinsCount, freeSpinsModeId);

			UpdateFakeReels(currentProgressId);

			_averageBetCorrector.SetAverageBetFromCurrentModeId();

			_bookPopupController.Close();
		}

		private void SwitchPricesStateEnabled()
		{
			// Cards are unopened when the current page's opened list has no entry with their
			// index.
			var unopenedItemIndexesList = GetUnopenedItemIndexesList();

			_bookPopupController.SwitchPricesStateEnabled(unopenedItemIndexesList);

			_isPickAgainEnabled = false;
			_isPickAgainRestore = false;
		}

		private List<int> GetUnopenedItemIndexesList()
		{
			var unopenedItemIndexesList = new List<int>();

			foreach (var i in _cardIndexList)
			{
				if (!_selectedCardIndexList[_currentPageIndex].Select(item => item.CardId).Contains(i))
				{
					unopenedItemIndexesList.Add(i);
				}
			}
			return unopenedItemIndexesList;
		}

		private async Task StartPickAgainWinActionAsync(int cardId, CancellationToken token)
		{
			var stateFreespin = (int)CardStates.PickAgain;
			_bookPopupController.SetItemWinState(cardId, stateFreespin);

			await _bookPopupController.UnlockItemAsync(cardId, token);

			var unlockedCardIndexList = GetUnopenedItemIndexesList();
			_bookPopupController.UnlockCards(unlockedCardIndexList);

			_isPickAgainEnabled = true;
		}

		private void ChangeResponse(int freeSpinsCount, int freeSpinModeId)
		{
			var response = _responseProvider.Current;
			// Adds the won spins to the spins already in the response. For example, with 3 current
			// spins and 10 won, FreeSpins.Count becomes 13 and CurrentFreeSpins becomes 10.
			var modeFreespinsCount = response.CurrentFreeSpins + freeSpinsCount;

			response.CurrentFreeSpins = freeSpinsCount;
			response.FreeSpins.Count = modeFreespinsCount;
			response.FreeSpinsAmount = 0;
			response.freeSpinModeId = freeSpinModeId;
			response.IsScatter = true;

			// The state machine resumes only after the response fields are updated, so it
			// continues with the rewritten response.
			_stateMachine.Resume();
		}

		private void UpdateFakeReels(int progressId)
		{
			_fakeReelsController.ManualUpdateFakeReels(progressId);
		}

		private void SetFreeSpinsPanel(IEnumerable<ProgressiveState> progressiveStates, out int currentProgressId)
		{
			currentProgressId = 0;
			// With no progressive states, the progress id stays 0 and the feature panel is left
			// unchanged.
			if (progressiveStates == null || !progressiveStates.Any())
			{
				return;
			}
			// Only the first progressive state is used.
			var progressiveState = progressiveStates.First();

			currentProgressId = _swapDataProvider.GetCurrentProgressIdFromProgress(progressiveState.currentProgress);

			var remainToReachProgress = _swapDataProvider.GetRemainToReachProgress(currentProgressId, progressiveState.currentProgress);
			_featurePanelController.RestoreFeaturePanel(currentProgressId, 0, remainToReachProgress);
		}

		private void ResetFreeSpinsPanel()
		{
			ResetTotalWinField();

			int maxProgressState = _swapDataProvider.GetRemainToReachProgress(0, 0);
			_featurePanelController.RestoreFeaturePanel(0, 0, maxProgressState);
		}

		private int GetCorrectFreeSpinsModeId(int freeSpinsModeId, int freeSpinsMultiplier)
		{
			int doubleFsMultiplierModeId = _modeIdConfig.DoubleMultiplierModeId;

			// A multiplier of 0 or 1 keeps the received mode. Anything above 1 switches to the
			// configured double-multiplier mode.
			if (freeSpinsMultiplier <= 1)
			{
				return freeSpinsModeId;
			}

			return doubleFsMultiplierModeId;
		}

		private void StartBeforeSuperFreeSpinsAnimation(int pageIndex)
		{
			var states = _responseProvider.Current.GetProgressiveStates().ToList();
			// The config list needs an entry at every page index that can reach this line.
			int freeSpinsModeId = _modeIdConfig.BookSuperFreeSpinsModeIdsList[pageIndex];

#pragma warning disable
			// Started without awaiting, so RunBeforeMainPopupShowActions returns while the page
			// animation and the response change continue.
			SuperFreeSpinsWinActionAsync(8, freeSpinsModeId, states);
#pragma warning restore
		}
	}
}
