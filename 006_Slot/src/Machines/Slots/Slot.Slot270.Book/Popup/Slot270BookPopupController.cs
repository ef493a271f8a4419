/*
 * Wraps one book popup for callers that work with card ids and game flags. It creates the popup
 * through the UI factory, shows it as a modal on the current stage's screen and relays popup
 * clicks as its own events. CreateBookPopupAsync has to finish before any other member runs,
 * because each of them dereferences the stored popup. Flags and ids are turned here into the
 * popup's state-machine event names, such as "locked", "unlocked_0", "unlocked_1" and
 * "unlockAnim". Navigation clicks are relayed only between SubscribeNavigateButtons and
 * UnsubscribeNavigationButtonsClicked.
 */
using TelmeRia.Shared.Slot.Book;
using ZALVETIA.Common.UserInterface.Popups;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Slot;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot270.Book
{
    public class Slot270BookPopupController
    {
        private readonly IStageHolder _stageHolder;
        private readonly ISlotUiControlFactory _factory;
        /// <summary>
        /// Null until CreateBookPopupAsync completes, and replaced if that method runs again.
        /// </summary>
        private Slot270BookPopup? _bookPopup;

        /// <summary>
        /// Carries the clicked item id together with the token that was passed to ShowBookPopup.
        /// </summary>
        public event Action<int, CancellationToken>? ItemClicked;
        public event Action? NextPageButtonClicked;
        public event Action? PreviousPageButtonClicked;
        public event Action? PopupIsOpened;

        public Slot270BookPopupController(IStageHolder stageHolder, ISlotUiControlFactory factory)
        {
            _stageHolder = stageHolder;
            _factory = factory;
        }

        public async Task CreateBookPopupAsync(CancellationToken token)
        {
            _bookPopup =
                await _factory.CreateAndInitializeAsync<Slot270BookPopup>(token);
        }

        /// <summary>
        /// Starts the modal show without awaiting it, then enables items, raises PopupIsOpened and
        /// hooks item selection, so these steps run while the popup is showing. The returned task
        /// is the show task itself.
        /// </summary>
        public Task ShowBookPopup(CancellationToken token)
        {
            var showTask = _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(_bookPopup, token);
            _bookPopup.EnableItems();
            PopupIsOpened?.Invoke();
            _bookPopup.Selected += OnSelect;
            return showTask;

            // A local function so that each relayed click carries the token of this show call.
            void OnSelect(int selection)
            {
                ItemClicked?.Invoke(selection, token);
            }
        }

        /// <summary>
        /// Cancels the given source when the popup reports that it closed, so work tied to that
        /// token stops along with the popup.
        /// </summary>
        public void SubscribeOnClose(CancellationTokenSource tokenSource)
        {
            _bookPopup.OnClosed += r =>
            {
                tokenSource.Cancel();
            };
        }

        /// <summary>
        /// Named methods are used instead of lambdas so that the matching unsubscribe removes the
        /// same delegates.
        /// </summary>
        public void SubscribeNavigateButtons()
        {
            _bookPopup.NextPageClicked += OnNextPageClicked;
            _bookPopup.PreviousPageClicked += OnPreviousPageClicked;
        }

        public void UnsubscribeNavigationButtonsClicked()
        {
            _bookPopup.NextPageClicked -= OnNextPageClicked;
            _bookPopup.PreviousPageClicked -= OnPreviousPageClicked;
        }
        private void OnNextPageClicked()
        {
            NextPageButtonClicked?.Invoke();
        }

        private void OnPreviousPageClicked()
        {
            PreviousPageButtonClicked?.Invoke();
        }

        public void ShowNotEnoughWatermarksTooltip(int itemId)
        {
            _bookPopup.ShowNotEnoughWatermarksTooltip(itemId);
        }

        public void EnableItems()
        {
            _bookPopup.EnableItems();
        }

        public void DisableItems()
        {
            _bookPopup.DisableItems();
        }

        public void SetWatermarkCount(int count)
        {
            _bookPopup.SetWatermarkCount(count);
        }

        public void RunWatermarkCounterAnimation()
        {
            _bookPopup.RunWatermarkCounterAnimation();
        }

        public void InitializeNavigateButtons(int pageIndex, int pagesCount)
        {
            _bookPopup.InitializeNavigateButtons(pageIndex, pagesCount);
        }

        /// <summary>
        /// Every item gets "locked" on a locked page and "unlocked_0" otherwise.
        /// </summary>
        public void InitializePageState(int currentPageId, bool locked, bool pageCompleted)
        {
            var state = locked ? "locked" : "unlocked_0";
            _bookPopup.InitializePageState(currentPageId, state, pageCompleted);
        }

        public void UnlockAllCards()
        {
            _bookPopup.UnlockAllCards("unlocked_1");
        }

        public void SetItemsState(IList<SlotBookItem> prizeMessage)
        {
            _bookPopup.SetItemsState(prizeMessage);
        }

        public void SetItemsPrice(IList<int> cardPrices)
        {
            _bookPopup.SetItemsPrice(cardPrices);
        }

        /// <summary>
        /// Plays "unlockAnim_1" for a pick-again unlock and "unlockAnim" otherwise. The task is the
        /// popup's state-change task for that card.
        /// </summary>
        public Task UnlockItemAsync(int cardId, CancellationToken token, bool isPickAgain = false)
        {
            string state = isPickAgain ? "unlockAnim_1" : "unlockAnim";
            return _bookPopup.SetItemStateAsync(cardId, state, token);
        }
        
        public Task SetItemStateAsync(int cardId, string state, CancellationToken token)
        {
            return _bookPopup.SetItemStateAsync(cardId, state, token);
        }

        public void SetItemWinAmount(int cardId, double winAmount)
        {
            _bookPopup.SetItemWinAmount(cardId, winAmount);
        }

        public void SetItemWinState(int cardId, int prizeTypeId)
        {
            _bookPopup.SetItemWinState(cardId, prizeTypeId);
        }

        public void Close()
        {
            _bookPopup.Close();
        }

        /// <summary>
        /// Moves the given cards to "unlocked_0", the state InitializePageState gives every card on
        /// an unlocked page.
        /// </summary>
        public void SwitchPricesStateEnabled(List<int> selectedCardIds)
        {
            _bookPopup.SetMultipleItemsState(selectedCardIds, "unlocked_0");
        }

        /// <summary>
        /// Moves the given cards to "unlocked_1", the same state UnlockAllCards applies to every
        /// card.
        /// </summary>
        public void UnlockCards(List<int> unpickedCardIds)
        {
            _bookPopup.SetMultipleItemsState(unpickedCardIds, "unlocked_1");
        }

        public Task RunCompletePageAnimationAsync()
        {
            return _bookPopup.RunCompletePageAnimationAsync();
        }

        public bool IsItemEnabled(int selection)
        {
            return _bookPopup.IsItemEnabled(selection);
        }

        /// <summary>
        /// The close, next and previous buttons are toggled together, and DisableButtons reverses
        /// exactly these three.
        /// </summary>
        public void EnableButtons()
        {
            _bookPopup.EnableCloseButton();
            _bookPopup.EnableNextPageButton();
            _bookPopup.EnablePreviousPageButton();
        }

        public void DisableButtons()
        {
            _bookPopup.DisableCloseButton();
            _bookPopup.DisableNextPageButton();
            _bookPopup.DisablePreviousPageButton();
        }
    }
}
