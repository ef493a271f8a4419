/*
 * Runs one album session for slot 379. It builds the popup, fetches album data from the provider,
 * sets the page counters and the pick-again flag, wires page and item clicks, and shows the modal
 * until it ends. Each item click goes through TryCollectItem, which checks the watermark balance,
 * sends a pick, animates rewards and credits coins. When a pick grants super free spins, it hands
 * off to the rewards controller, closes the popup and resumes the game state machine. _albumData
 * and _albumPickResponse hold the latest server state shared by the handlers, and CurrentPageIndex
 * tracks the page being viewed.
 */
namespace TelmeRia.Slot.Slot.Slot379.Features.Album
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using ApiCommunication.Exceptions;
    using Autofac;
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Popups;
    using TelmeRia.Shared.Popups.SomethingWentWrong;
    using TelmeRia.Slot.Footer;
    using TelmeRia.Slot.Slot.Slot379.Features.Album.Checker;
    using TelmeRia.Slot.Slot.Slot379.Features.Album.Data;
    using TelmeRia.Slot.Slot.Slot379.Features.Album.Data.Model;
    using ZALVETIA.Common.UserInterface.Overlay;
    using Monosyne;
    using Monosyne.Ext;
    using Slots.Common;
    using Slots.Common.BlockingAction;
    using Slots.Common.Controllers;
    using Slots.Common.Helpers;
    using Slots.Common.StagesBase;
    using XLog;

    public class Slot379AlbumController : ISlot379AlbumController
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot379AlbumController));
        private readonly Slot379AlbumPopupController _albumPopupController;
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly IStageHolder _stageHolder;
        private readonly ISlot379AlbumDataProvider _albumDataProvider;
        private readonly ILoadingOverlayController _overlayManager;
        private readonly Slot379AlbumRewardsController _albumRewardsController;
        private readonly IGameSession _gameSession;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly ISpinStopFooter _footer;
        /// <summary>
        /// Album state loaded once per ShowAlbumPopupAsync call and read by page navigation and by
        /// the price check in TryCollectItem.
        /// </summary>
        private Slot379AlbumResponse _albumData;
        /// <summary>
        /// Last pick response; once set, its first selected icon decides whether the next pick is
        /// free, in place of _isAlbumOpenedPickAgain.
        /// </summary>
        private Slot379AlbumPickResponse _albumPickResponse;
        private bool _isAlbumOpenedPickAgain;

        /// <summary>
        /// Index of the page being viewed, which can differ from the album's currentPage reported
        /// by the server.
        /// </summary>
        protected int CurrentPageIndex;
        /// <summary>
        /// Holds the last valid page index (page count minus one) and is the upper bound checked in
        /// OnNextPageClicked.
        /// </summary>
        protected int PagesCount;

        public Slot379AlbumController(
            Slot379AlbumPopupController albumPopupController,
            IMachineOpenPopupManager popupManager,
            IStageHolder stageHolder,
            ISlot379AlbumDataProvider albumDataProvider,
            ILoadingOverlayController overlayManager,
            Slot379AlbumRewardsController albumRewardsController,
            IGameSession gameSession,
            IGameStateMachine<SpinResponse> stateMachine,
            ISpinStopFooter footer)
        {
            _albumPopupController = albumPopupController;
            _popupManager = popupManager;
            _stageHolder = stageHolder;
            _albumDataProvider = albumDataProvider;
            _overlayManager = overlayManager;
            _albumRewardsController = albumRewardsController;
            _gameSession = gameSession;
            _stateMachine = stateMachine;
            _footer = footer;
        }

        public async Task ShowAlbumPopupAsync(CancellationToken token)
        {
            // The linked source cancels when the caller's token or the current stage cancels, or
            // when the popup closes through SubscribeOnClose, so popup work stops on any of them.
            var cts = CancellationTokenSource.CreateLinkedTokenSource(token, _stageHolder.CurrentStage.StageCancellationToken);
            var linkedToken = cts.Token;

            try
            {
                // The global overlay covers popup creation and data loading only; it is disposed
                // before the modal is shown, so the user can interact with the album.
                using (_overlayManager.ShowGlobalOverlay())
                {
                    await _albumPopupController.CreateAlbumAsync(linkedToken);
                    _albumPopupController.SubscribeOnClose(cts);

                    // Must run after CreateAlbumAsync because the counters and page setup below
                    // write into the created popup; a failure here rethrows and the popup is never
                    // shown.
                    await GetAlbumDataAsync(linkedToken);
                    InitializeCounters();
                    InitializeCurrentPage();

                    SubscribeNavigationButtons();

                    // The footer stays busy while the modal is open and returns to idle in the
                    // finally below, even if showing fails or is cancelled.
                    _footer.ToBusySpin();
                }
                try
                {
                    await _albumPopupController.ShowBookPopup(linkedToken);
                }
                finally
                {
                    _footer.ToIdleSpin();

                    // The handlers are added to the same _albumPopupController on every call, so
                    // without this the next session would attach them again and each click would
                    // run twice.
                    UnSubscribeNavigationButtons();
                }
            }
            finally
            {
                cts.Dispose();
            }
        }

        private async Task GetAlbumDataAsync(CancellationToken token)
        {
            try
            {
                _albumData = await _albumDataProvider.AlbumGetAsync();
            }
            catch (Exception e)
            {
                Log.Error("Unable to get start game response: ", e);
                // Shows the error popup with the resume-machine blocking action, then rethrows so
                // ShowAlbumPopupAsync stops before the counters read a missing _albumData.
                await _popupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing, token, BlockingActionCommandType.State_ResumeMachine, true);
                throw;
            }
        }

        private void InitializeCounters()
        {
            // Example: an album with 4 pages gives PagesCount 3, the highest index navigation may
            // reach.
            PagesCount = _albumData.album.pages.Count - 1;
            CurrentPageIndex = _albumData.album.currentPage;
            _albumPopupController.UpdateWatermarkCount(_albumDataProvider.WatermarksCount);
        }

        private void InitializeCurrentPage()
        {
            var iconCount = _albumData.album.pages[CurrentPageIndex].icons.Count;

            // Pick-again is active when the last icon on the opened page carries a PickAgain
            // reward; a page with no icons gives false without indexing into the list.
            _isAlbumOpenedPickAgain = iconCount > 0 && _albumData.album.pages[CurrentPageIndex].icons[iconCount - 1].reward.type == Slot379AlbumRewardType.PickAgain.String();

            _albumPopupController.IdlePage(CurrentPageIndex, _isAlbumOpenedPickAgain);

            UpdateActivePage(CurrentPageIndex);
        }

        private void SubscribeNavigationButtons()
        {
            _albumPopupController.SubscribeNavigateButtons();
            _albumPopupController.NextPageButtonClicked += OnNextPageClicked;
            _albumPopupController.PreviousPageButtonClicked += OnPreviousPageClicked;
            _albumPopupController.ItemClicked += OnItemClicked;
        }

        private void UnSubscribeNavigationButtons()
        {
            _albumPopupController.UnsubscribeNavigationButtonsClicked();
            _albumPopupController.NextPageButtonClicked -= OnNextPageClicked;
            _albumPopupController.PreviousPageButtonClicked -= OnPreviousPageClicked;
            _albumPopupController.ItemClicked -= OnItemClicked;
        }

        /// <summary>
        /// Input and the close button stay off for the whole pick, so a second click can't start
        /// another request; failures of the pick request are caught inside TryCollectItem, so they
        /// do not skip re-enabling input.
        /// </summary>
        private async void OnItemClicked(int itemId, CancellationToken token)
        {
            _albumPopupController.ToggleInput(false);

            await TryCollectItem(itemId, token);

            _albumPopupController.ToggleInput(true);
        }

        private async Task TryCollectItem(int selection, CancellationToken token)
        {
            try
            {
                var albumData = _albumData.album;
                // A pick-again reward makes the next pick free. After a pick, the first selected
                // icon of the last response decides; before any pick, the flag from the opened
                // page does.
                var shouldPickAgain = _albumPickResponse != null
                    ? _albumPickResponse.albumRewards.selectedIcons.First().type == Slot379AlbumRewardType.PickAgain.String()
                    : _isAlbumOpenedPickAgain;

                // The price comes from the server's current page, not from the page being viewed.
                // Example: 3 watermarks, pickPrice 5 and no pick-again make the container blink,
                // and no request is sent.
                if (_albumDataProvider.WatermarksCount < albumData.pages[albumData.currentPage].pickPrice && !shouldPickAgain)
                {
                    _albumPopupController.BlinkWatermarkContainer();
                    return;
                }

                Slot379AlbumPickResponse response;
                using (_overlayManager.ShowGlobalOverlay())
                {
                    // WithCancellation ties the request to the popup token, and the overlay blocks
                    // other input while the request is pending.
                    response = await _albumDataProvider.AlbumPickAsync(selection, CurrentPageIndex).WithCancellation(token);
                    _albumPickResponse = response;
                }

                if (response != null)
                {
                    // Only a response carrying both free spins and a super free spin reward ends
                    // the session; navigation is detached first so pages can't change during the
                    // award sequence.
                    var hasAward = response.freespins != null && response.superFreeSpinReward != null;

                    if (hasAward)
                    {
                        UnSubscribeNavigationButtons();
                    }

                    await _albumPopupController.AwardItemsAsync(response.albumRewards, CurrentPageIndex, token);

                    // A missing albumPickRewardsSum credits 0 coins.
                    var pickRewardsSum = (long)(response.albumPickRewardsSum?.rewardsSum ?? 0);
                    _gameSession.AddToCoins(pickRewardsSum);

                    if (hasAward)
                    {
                        await _albumPopupController.CompletePageAsync(CurrentPageIndex);

                        // These calls use CancellationToken.None, so the award, the delay and the
                        // resume are not cut short by the popup token, which SubscribeOnClose
                        // cancels when the popup closes.
                        await _albumRewardsController.AwardFreeSpinsAsync(response, CancellationToken.None);
                        Close();
                        await Task.Delay(1000, CancellationToken.None);
                        // Resumes the game state machine about one second after closing, so play
                        // continues with the spin response the rewards controller updated.
                        _stateMachine.Resume();
                    }
                }
            }
            catch (ApiResponseException ex)
            {
                //Error Code 403 - Not enough money to pick anything
                if (ex.ErrorCode == 403)
                {
                    _albumPopupController.BlinkWatermarkContainer();
                }
                else
                {
                    Log.Error("Unable to get collect album: ", ex);
                    // Other API errors are logged and shown through the error popup without
                    // rethrowing, so OnItemClicked goes on to re-enable input.
                    await _popupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing, token, BlockingActionCommandType.State_ResumeMachine, true);
                }
            }
            catch (Exception e)
            {
                // Any other failure, cancellation of the token included, ends in the same logged
                // error popup.
                Log.Error("Unable to get collect album: ", e);
                await _popupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing, token, BlockingActionCommandType.State_ResumeMachine, true);
            }
        }

        /// <summary>
        /// Example: with PagesCount 3 and CurrentPageIndex 3, pageIndex 4 is past the last page and
        /// the click is ignored.
        /// </summary>
        private void OnNextPageClicked()
        {
            var pageIndex = CurrentPageIndex + 1;

            if (pageIndex > PagesCount)
            {
                return;
            }

            CurrentPageIndex = pageIndex;

            UpdateActivePage(CurrentPageIndex);
        }

        private void OnPreviousPageClicked()
        {
            // Going back from page 0 gives -1, and the click is ignored.
            var pageIndex = CurrentPageIndex - 1;

            if (pageIndex < 0)
            {
                return;
            }

            CurrentPageIndex = pageIndex;

            UpdateActivePage(CurrentPageIndex);
        }

        private void UpdateActivePage(int pageIndex)
        {
            // This passes the full page count rather than PagesCount because
            // UpdateNavigationButtons subtracts one itself; the server's currentPage decides which
            // pages show as awarded.
            var albumPageInfo = _albumData.album.pages[pageIndex];
            var pagesCount = _albumData.album.pages.Count;

            _albumPopupController.UpdateNavigationButtons(pageIndex, pagesCount);
            _albumPopupController.UpdateData(albumPageInfo, _albumData.album.currentPage);
        }

        private void Close()
        {
            // Closes the popup and sets the footer to busy spin before the state machine resumes.
            _albumPopupController.Close();
            _footer.ToBusySpin();
        }
    }
}
