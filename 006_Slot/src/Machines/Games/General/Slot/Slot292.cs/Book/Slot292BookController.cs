/*
 * Drives this game's book pick feature. For each card pick it records the selection and updates
 * the watermark counters from the server result. It then plays the matching reveal: coins,
 * pick-again or reward-all. Coin wins are added to the local balance and to the footer total.
 * Pick-again unlocks the remaining cards for a second pick, and the next result then shows prices
 * on the cards still unopened. Reward-all reveals every listed prize together and then starts
 * super free spins. That start shows a popup, closes the book, sets the average bet mode, marks
 * the current response as a scatter, resumes the state machine and sticks the mode's wild icons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Book;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Slot.Slot.Slot270.Book;
using TelmeRia.Slot.Slot.Slot270.StickyWatermarks;
using TelmeRia.Slot.Slot.Slot292.StickyIcons;
using TelmeRia.Slot.SlotMarket;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot292.Book
{
    public class Slot292BookController : BookController
    {
        private readonly IStickyWatermarkController _stickyWatermarkController;
        private readonly ISpinStopFooter _footer;
        private readonly IGameSession _gameSession;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot292BookSuperFreeSpinsStartController _superFreeSpinsStartPopupController;
        private readonly Slot292StickyIconsController _stickyIconsController;
        private readonly Slot292StickyIconsConfig _stickyIconsConfig;
        private readonly IAverageBetCorrector _averageBetCorrector;

        /// <summary>
        /// Adds the whole win amount to the session's coins on the client side.
        /// </summary>
        private void UpdateUserBalance(long winAmount)
        {
            _gameSession.AddToCoins(winAmount);
        }

        private void ResetTotalWinField()
        {
            _footer.ResetWin();
        }

        public Slot292BookController(
            IBookDataProvider bookDataProvider,
            Slot270BookPopupController bookPopupController,
            ISlotMarketRequestHelper requestHelper,
            IStickyWatermarkController stickyWatermarkController,
            ISpinStopFooter footer,
            IGameSession gameSession,
            IMachineOpenPopupManager popupManager,
            IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> responseProvider,
            Slot292BookSuperFreeSpinsStartController superFreeSpinsStartPopupController,
            Slot292StickyIconsController stickyIconsController,
            Slot292StickyIconsConfig stickyIconsConfig,
            IAverageBetCorrector averageBetCorrector) : base(
            bookDataProvider,
            bookPopupController,
            requestHelper,
            popupManager)
        {
            _stickyWatermarkController = stickyWatermarkController;
            _footer = footer;
            _gameSession = gameSession;
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
            _superFreeSpinsStartPopupController = superFreeSpinsStartPopupController;
            _stickyIconsController = stickyIconsController;
            _stickyIconsConfig = stickyIconsConfig;
            _averageBetCorrector = averageBetCorrector;
        }

        /// <summary>
        /// The prize type comes from the first card prize message only. The pick is recorded on the
        /// current page before any reveal, so GetUnopenedItemIndexesList already leaves this card
        /// out.
        /// </summary>
        public override async Task ProcessWinActionAsync(int selection,
            BookItemCollectResponse result,
            CancellationToken token)
        {
            var prizeType = result.CardMessage.CardPrizeMessages.First().PrizeType;
            _selectedCardIndexList[_currentPageIndex].Add(new SlotBookItem(selection, prizeType, result.collectWin));

            SetTotalWatermarkCounters(result.gemsCount);
            
            // This is computed before any branch runs. A coin pick made while pick-again is
            // active, or being restored, therefore plays the two-step reveal.
            var isPickAgain = _isPickAgainRestore || _isPickAgainEnabled;
            if (prizeType == BookPrizeDetailsType.Coins.String())
            {
                await WinCoinsActionsAsync(selection, result.collectWin, isPickAgain, token);
            }

            // The early return skips ShowPricesOnItems. The pick-again flag this sets stays on
            // until the next pick's result.
            if (prizeType == BookPrizeDetailsType.PickAgain.String())
            {
                await StartPickAgainWinActionAsync(selection, token);
                return;
            }

            if (prizeType == BookPrizeDetailsType.RewardAll.String())
            {
                await StartRewardAllActionAsync(selection, result, token);
            }

            // After a coin or reward-all result made under pick-again, prices are shown on the
            // cards still unopened and both pick-again flags are cleared.
            if (isPickAgain)
            {
                ShowPricesOnItems();
            }
        }

        /// <summary>
        /// The reward-all card is unlocked first. Then every coin prize in the result, and a
        /// pick-again card if one is present, animate concurrently. Super free spins start only
        /// after all of them complete.
        /// </summary>
        private async Task StartRewardAllActionAsync(
            int cardId,
            BookItemCollectResponse result,
            CancellationToken token)
        {
            var rewardAllState = (int) SlotBookCardState.RewardAll;
            _bookPopupController.SetItemWinState(cardId, rewardAllState);

            var isPickAgainEnabled = _isPickAgainEnabled || _isPickAgainRestore;

            await _bookPopupController.UnlockItemAsync(cardId, token, isPickAgainEnabled);

            var cardMessages = result.CardMessage.CardPrizeMessages;

            var containsPickAgain = cardMessages.Any(
                i => i.PrizeType == BookPrizeDetailsType.PickAgain.String());

            var coinMessages = cardMessages.Where(
                i => i.PrizeType == BookPrizeDetailsType.Coins.String());

            var isPickAgain = containsPickAgain || isPickAgainEnabled;
            // ToList starts every coin reveal at once, so they animate in parallel rather than one
            // after another.
            var list = coinMessages.Select(
                i => WinCoinsActionsAsync(i.CardId, i.PrizeValue, isPickAgain, token)).ToList();

            if (containsPickAgain)
            {
                list.Add(RunPrickAgainItemAnimation(cardMessages, token));
            }

            await TaskHelpers.WithCancellation(Task.WhenAll(list), token);
            await RunSuperFreeSpinsAsync(result.freeSpinsCount, result.freeSpinModeId, token);
        }

        /// <summary>
        /// The book closes only after the page-complete animation and the super free spins popup.
        /// The response is changed and the state machine resumed before the wild icons are stuck.
        /// </summary>
        private async Task RunSuperFreeSpinsAsync(int freeSpinsCount, int freeSpinModeId, CancellationToken token)
        {
            await _bookPopupController.RunCompletePageAnimationAsync();
            await ShowSuperFreeSpinsPopupAsync(freeSpinsCount, freeSpinModeId, token);

            _bookPopupController.Close();
            _averageBetCorrector.ManuallySetAverageBetId(freeSpinModeId);
            ChangeResponse(freeSpinsCount, freeSpinModeId);
            await StickWildIconsAsync(freeSpinModeId);
        }

        /// <summary>
        /// Positions are looked up by free spin mode id in the config. The stick runs with the
        /// stage cancellation token rather than a token passed in.
        /// </summary>
        private Task StickWildIconsAsync(int freeSpinModeId)
        {
            var stickyIconIndexList = _stickyIconsConfig.StickyIconsPositionDictionary[freeSpinModeId];
            return _stickyIconsController.ManualStickIconsAsync(
                stickyIconIndexList,
                _stageCancellationToken,
                "state_1");
        }

        public Task ShowSuperFreeSpinsPopupAsync(int freeSpinsCount, int freeSpinModeId, CancellationToken token)
        {
            return _superFreeSpinsStartPopupController.ShowPopupAsync(freeSpinsCount,
                freeSpinModeId,
                token);
        }

        /// <summary>
        /// Rewrites the current response in place: it is marked as a scatter, given the chosen free
        /// spins count and mode id, and its free spins amount is zeroed. The paused state machine
        /// is then resumed so play continues with these values.
        /// </summary>
        private void ChangeResponse(int freeSpinsCount, int freeSpinModeId)
        {
            var response = _responseProvider.Current;
            response.IsScatter = true;
            response.CurrentFreeSpins = freeSpinsCount;
            response.FreeSpins.Count = freeSpinsCount;
            response.freeSpinModeId = freeSpinModeId;
            response.FreeSpinsAmount = 0;
            _stateMachine.Resume();
        }

        /// <summary>
        /// Called only when the result contains a pick-again message, so FirstOrDefault finds a
        /// card here.
        /// </summary>
        private Task RunPrickAgainItemAnimation(List<CardPrizeMessage> unopenedCards, CancellationToken token)
        {
            var id = unopenedCards.FirstOrDefault(
                i => i.PrizeType == BookPrizeDetailsType.PickAgain.String()).CardId;
            
            var winState = (int) SlotBookCardState.Pick_Again;
            _bookPopupController.SetItemWinState(id, winState);
            
            return _bookPopupController.UnlockItemAsync(id, token, false);
        }

        /// <summary>
        /// The gem count from the server sets the book counter, the sticky watermark progress and
        /// the stored watermark balance together.
        /// </summary>
        private void SetTotalWatermarkCounters(int count)
        {
            _bookPopupController.RunWatermarkCounterAnimation();
            _bookPopupController.SetWatermarkCount(count);
            _stickyWatermarkController.SetCurrentProgress(count);
            _watermarkBalance = count;
        }

        /// <summary>
        /// The win is added to the running total before any animation. Under pick-again, the card
        /// first shows half the amount, unlocks and moves to "selected". It then shows the full
        /// amount and unlocks again, so 200 shows as 100 and then 200. The balance receives the win
        /// truncated to long, and the footer shows the running total.
        /// </summary>
        private async Task WinCoinsActionsAsync(int cardId, double collectWin, bool isPickAgain,
            CancellationToken token)
        {
            _watermarkWinAmount += collectWin;

            var winState = (int) SlotBookCardState.Win;
            _bookPopupController.SetItemWinState(cardId, winState);

            if (isPickAgain)
            {
                _bookPopupController.SetItemWinAmount(cardId, collectWin / 2);
                await _bookPopupController.UnlockItemAsync(cardId, token, isPickAgain);
                await _bookPopupController.SetItemStateAsync(cardId, "selected", token);
            }

            _bookPopupController.SetItemWinAmount(cardId, collectWin);
            await TaskHelpers.WithCancellation(
                _bookPopupController.UnlockItemAsync(cardId, token, isPickAgain), token);

            UpdateUserBalance((long) collectWin);
            _footer?.SetWin((long) _watermarkWinAmount, 0);
        }

        /// <summary>
        /// After the pick-again card is revealed, every card not yet picked on the current page is
        /// unlocked for another pick.
        /// </summary>
        private async Task StartPickAgainWinActionAsync(int cardId, CancellationToken token)
        {
            var winState = (int) SlotBookCardState.Pick_Again;
            _bookPopupController.SetItemWinState(cardId, winState);
            await _bookPopupController.UnlockItemAsync(cardId, token, false);
            var unopenedItems = GetUnopenedItemIndexesList();

            _bookPopupController.UnlockCards(unopenedItems);
            _isPickAgainEnabled = true;
        }

        /// <summary>
        /// Returns the cards from _cardIndexList that have not been picked on the current page,
        /// keeping the list's order. An empty result means every card is open.
        /// </summary>
        private List<int> GetUnopenedItemIndexesList()
        {
            var list = new List<int>();
            foreach (var ind in _cardIndexList)
            {
                if (_selectedCardIndexList[_currentPageIndex].Select(i => i.CardId).Contains(ind))
                    continue;

                list.Add(ind);
            }

            return list;
        }

        private void ShowPricesOnItems()
        {
            var unopenedItems = GetUnopenedItemIndexesList();
            _bookPopupController.SwitchPricesStateEnabled(unopenedItems);
            _isPickAgainEnabled = false;
            _isPickAgainRestore = false;
        }

        /// <summary>
        /// Pick-again is restored on re-entry when the page still has free picks left.
        /// </summary>
        private void InitPickAgainRestore(int pageIndex)
        {
            _isPickAgainRestore = _bookData.pages[pageIndex].freePickAmount > 0;
        }

        /// <summary>
        /// The footer win is cleared before the restore flag is read for the current page.
        /// </summary>
        public override void AddCustomInitializeActions()
        {
            ResetTotalWinField();
            InitPickAgainRestore(_currentPageIndex);
        }
    }
}
