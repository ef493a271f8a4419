/*
 * Adapts a Slot379AlbumPopup for the album controller. It creates the popup through the UI
 * factory, shows it as a modal on the current stage's screen, and re-raises the popup's page and
 * item events as its own. Page display, watermark counts, input, pick animations and page
 * completion are forwarded to the popup. CreateAlbumAsync must run before most other members,
 * since they dereference _albumPopup. Watermark counts go to both the popup and the album button
 * so the two stay in step.
 */
namespace TelmeRia.Slot.Slot.Slot379.Features.Album
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using ZALVETIA.Common.UserInterface.Popups;
    using TelmeRia.Shared.UI;
    using TelmeRia.Slot.Slot.Slot379.Features.Album.Data.Model;
    using TelmeRia.Slot.Slot.Slot379.Features.Album.Ui;
    using Slots.Common.Machines.Resources;
    using Slots.Common.StagesBase;

    public class Slot379AlbumPopupController
    {
        public event Action<int, CancellationToken> ItemClicked;
        public event Action NextPageButtonClicked;
        public event Action PreviousPageButtonClicked;
        public event Action PopupIsOpened;

        private readonly Slot379AlbumButtonController _albumButtonController;
        private readonly IStageHolder _stageHolder;
        private readonly ISlotUiControlFactory _factory;
        private Slot379AlbumPopup _albumPopup;

        private bool _acceptInput = true;

        public Slot379AlbumPopupController(
            IStageHolder stageHolder,
            ISlotUiControlFactory factory,
            Slot379AlbumButtonController albumButtonController)
        {
            _stageHolder = stageHolder;
            _factory = factory;
            _albumButtonController = albumButtonController;
        }

        public async Task CreateAlbumAsync(CancellationToken token)
        {
            // Each call builds a new popup instance, so handlers attached to an earlier popup do
            // not carry over.
            _albumPopup = await _factory.CreateAndInitializeAsync<Slot379AlbumPopup>(token);
            _albumPopup.Initialize();
        }

        public Task ShowBookPopup(CancellationToken token)
        {
            // The modal show starts before the Selected subscription, and the returned task is the
            // one from ShowModalPopupV3Async; each selection is forwarded with the token passed
            // here.
            var result = _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(_albumPopup, token);
            PopupIsOpened?.Invoke();
            _albumPopup.Selected += (selection) => { ItemClicked?.Invoke(selection, token); };
            return result;
        }

        public void SubscribeOnClose(CancellationTokenSource tokenSource)
        {
            // Cancelling on close is what stops work tied to the linked token when the user closes
            // the album.
            _albumPopup.OnClosed += _ =>
            {
                tokenSource.Cancel();
            };
        }

        public void SubscribeNavigateButtons()
        {
            _albumPopup.NextPageClicked += OnNextPageClicked;
            _albumPopup.PreviousPageClicked += OnPreviousPageClicked;
        }

        public void UnsubscribeNavigationButtonsClicked()
        {
            _albumPopup.NextPageClicked -= OnNextPageClicked;
            _albumPopup.PreviousPageClicked -= OnPreviousPageClicked;
        }

        private void OnNextPageClicked()
        {
            NextPageButtonClicked?.Invoke();
        }

        private void OnPreviousPageClicked()
        {
            PreviousPageButtonClicked?.Invoke();
        }

        public void UpdateWatermarkCount(int count)
        {
            _albumPopup.SetWatermarkCount(count);
            _albumButtonController.SetWatermarks(count);
        }

        public void BlinkWatermarkContainer()
        {
            _albumPopup.BlinkWatermarkContainer();
            _albumPopup.InvalidateGemsCounter();
        }

        /// <summary>
        /// Also toggles the close button, so the album can't be closed while input is off.
        /// </summary>
        public void ToggleInput(bool enabled)
        {
            _albumPopup.ToggleInput(enabled);
            _albumPopup.ToggleCloseButton(enabled);
        }

        public void Close()
        {
            _albumPopup.Close();
        }

        public void UpdateNavigationButtons(int pageIndex, int pagesCount)
        {
            // Example: with 4 pages, index 3 hides Next (3 < 3 is false) and shows Back, while
            // index 0 hides Back.
            var showNext = pageIndex < pagesCount - 1;
            var showBack = pageIndex > 0;

            _albumPopup.ToggleNextPageButton(showNext);
            _albumPopup.TogglePrevPageButton(showBack);
        }

        public void UpdateData(AlbumPage albumPageInfo, int currentPageIndex)
        {
            // A page counts as awarded when its pageId is below the album's current page; for
            // example, current page 2 marks pages 0 and 1 as awarded.
            var awarded = albumPageInfo.pageId < currentPageIndex;

            _albumPopup.SetCurrentPage(albumPageInfo.pageId, albumPageInfo.pageReward, awarded);
            _albumPopup.SetItemsCost(albumPageInfo.pageId, albumPageInfo.pickPrice);
            _albumPopup.SetItemsState(albumPageInfo.pageId, albumPageInfo.icons);
        }

        public Task AwardItemsAsync(AlbumRewards albumRewards, int currentPageIndex, CancellationToken token)
        {
            // The watermark count from the pick response reaches the popup and the button before
            // the pick animation starts.
            UpdateWatermarkCount(albumRewards.availableWatermarks);
            return _albumPopup.AwardItemsAsync(currentPageIndex, albumRewards.selectedIcons, token);
        }

        public void IdlePage(int pageIndex, bool isPickAgain)
        {
            _albumPopup.IdlePage(pageIndex, isPickAgain);
        }

        public void UnlockPage(int pageIndex)
        {
            _albumPopup.UnlockPage(pageIndex);
        }

        public Task CompletePageAsync(int pageIndex)
        {
            return _albumPopup.CompletePageAsync(pageIndex);
        }
    }
}
