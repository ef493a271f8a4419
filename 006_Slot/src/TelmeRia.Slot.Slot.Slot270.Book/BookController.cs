/*
 * Runs a paged book popup in which the player spends a watermark balance to open cards, one page
 * at a time. ShowBookPopupAsync creates the popup and loads book data. It then seeds the counters
 * and per-page opened-card lists, subscribes to navigation and item events, and awaits the popup
 * until it finishes. An item click goes through CollectItemAsync. That method checks that the card
 * is enabled, unopened and affordable, sends a collect request and passes the response to the
 * virtual ProcessWinActionAsync. Every handler reads _bookData, _currentPageIndex and
 * _selectedCardIndexList, so InitializeCounters must run before any of them. Subclasses hook in
 * through four virtual methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Helpers;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Slot.Book;
using TelmeRia.Slot.SlotMarket;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.BlockingAction;
using XLog;

namespace TelmeRia.Slot.Slot.Slot270.Book
{
	public class BookController : IBookController
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("BookController");

		private readonly IBookDataProvider _bookDataProvider;
		private readonly ISlotMarketRequestHelper _requestHelper;
		private readonly IMachineOpenPopupManager _popupManager;

		protected readonly Slot270BookPopupController _bookPopupController;
		protected BookItem _bookData;

		/// <summary>
		/// Opened cards for each page, indexed by pageId. SaveSelectedItems fills these lists from
		/// the server's prize details, and subclasses append collected results to the current
		/// page's list.
		/// </summary>
		protected List<List<SlotBookItem>> _selectedCardIndexList;

		protected List<int> _cardIndexList;
		protected int _currentPageIndex;
		/// <summary>
		/// Holds the last valid page index rather than the page count. For example, 5 pages give 4.
		/// </summary>
		protected int _pagesCount;
		protected int _watermarkBalance;

		/// <summary>
		/// Pick-again flags: while either flag is set, the price check in CollectItemAsync is
		/// skipped and UpdateActivePage unlocks all cards on unlocked pages.
		/// </summary>
		protected bool _isPickAgainEnabled;
		protected bool _isPickAgainRestore;
		protected double _watermarkWinAmount;

		/// <summary>
		/// Keeps the caller's token from the latest ShowBookPopupAsync call, separate from the
		/// linked token.
		/// </summary>
		protected CancellationToken _stageCancellationToken;

		public BookController(IBookDataProvider bookDataProvider,
			Slot270BookPopupController bookPopupController,
			ISlotMarketRequestHelper requestHelper,
			IMachineOpenPopupManager popupManager)
		{
			_bookDataProvider = bookDataProvider;
			_bookPopupController = bookPopupController;
			_requestHelper = requestHelper;
			_popupManager = popupManager;
		}

		public async Task ShowBookPopupAsync(CancellationToken token)
		{
			_stageCancellationToken = token;
			// The linked source is handed to SubscribeOnClose, so closing the popup can cancel the
			// merged token without cancelling the caller's token.
			using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
			var mergedToken = cts.Token;
			mergedToken.ThrowIfCancellationRequested();

			await _bookPopupController.CreateBookPopupAsync(mergedToken);
			mergedToken.ThrowIfCancellationRequested();

			_bookPopupController.SubscribeOnClose(cts);
			// If the merged token is cancelled while the popup is in use, this registration still
			// removes the event handlers.
			var registration = mergedToken.Register(UnSubscribeNavigationButtons);

			// Passes the caller's token, not the merged one. The merged token is checked right
			// after the call.
			await GetAndSaveBookDataAsync(token);
			mergedToken.ThrowIfCancellationRequested();

			// When no book data arrived, the error popup has already been shown inside
			// GetAndSaveBookDataAsync, so this path only cleans up and returns.
			if (_bookData == null)
			{
				UnSubscribeNavigationButtons();
				registration.Dispose();
				return;
			}

			InitializeCounters();
			InitializeCurrentPage();
			SubscribeNavigationButtons();

			await _bookPopupController.ShowBookPopup(mergedToken);

			UnSubscribeNavigationButtons();
			registration.Dispose();
		}

		public async Task GetAndSaveBookDataAsync(CancellationToken token)
		{
			// A null result opens the something-went-wrong popup, and null is still stored so that
			// the caller can detect it.
			var bookData = await _bookDataProvider.GetBookDataAsync().WithCancellation(token);
			if (bookData == null)
			{
				Log.Error("Unable to get start game response: ");
				await _popupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(
					Unit.Nothing,
					token,
					BlockingActionCommandType.PopupSomethingWentWrong,
					true,
					BlockingActionSource.Result);
			}

			_bookData = bookData;
		}

		private void SubscribeNavigationButtons()
		{
			_bookPopupController.SubscribeNavigateButtons();
			_bookPopupController.NextPageButtonClicked += OnNextPageClicked;
			_bookPopupController.PreviousPageButtonClicked += OnPreviousPageClicked;
			_bookPopupController.ItemClicked += OnItemClicked;
			_bookPopupController.PopupIsOpened += OnPopupIsOpened;
		}

		private void UnSubscribeNavigationButtons()
		{
			_bookPopupController.UnsubscribeNavigationButtonsClicked();
			_bookPopupController.NextPageButtonClicked -= OnNextPageClicked;
			_bookPopupController.PreviousPageButtonClicked -= OnPreviousPageClicked;
			_bookPopupController.ItemClicked -= OnItemClicked;
			_bookPopupController.PopupIsOpened -= OnPopupIsOpened;
		}

		public void InitializeCounters()
		{
			_watermarkWinAmount = 0;
			// _bookData.currentPage is used as the starting index without a range check.
			_pagesCount = _bookData.pages.Count - 1;
			_currentPageIndex = _bookData.currentPage;
			_watermarkBalance = _bookDataProvider.GemsCount;
			// The card index list is built from the starting page's card count and is later reused
			// for whichever page is current.
			var itemsCount = _bookData.pages[_currentPageIndex].cardPrices.Count;

			_cardIndexList = new Range(0, itemsCount - 1).ToList();

			SaveSelectedItems();

			_bookPopupController.SetWatermarkCount(_watermarkBalance);

			AddCustomInitializeActions();
		}

		private void OnPopupIsOpened()
		{
			RunBeforeMainPopupShowActions();
		}

		protected void UpdateActivePage(int pageIndex)
		{
			var page = _bookData.pages[pageIndex];

			bool isPageLocked = page.locked;
			var selectedCardIndexes = _selectedCardIndexList[pageIndex];
			var prices = page.cardPrices;
			_bookPopupController.InitializeNavigateButtons(pageIndex, _pagesCount);

			// pageId of the first page that isn't locked. Pages with a lower index count as
			// changeable. For example, if page 2 is the first unlocked page, pages 0 and 1 get
			// true. First throws when every page is locked.
			var lastUnlockedPageIndex = _bookData.pages.First(i => !i.locked).pageId;
			var isPagePossibleToChange = pageIndex < lastUnlockedPageIndex;
			_bookPopupController.InitializePageState(pageIndex, isPageLocked, isPagePossibleToChange);

			AdditionalUpdatePageActions(pageIndex);

			// During pick-again, all cards on an unlocked page are unlocked before the item states
			// and prices are applied.
			if (_isPickAgainEnabled || _isPickAgainRestore)
			{
				if (!isPageLocked)
				{
					_bookPopupController.UnlockAllCards();
				}
			}

			_bookPopupController.SetItemsState(selectedCardIndexes);
			_bookPopupController.SetItemsPrice(prices);
		}

		private void InitializeCurrentPage()
		{
			UpdateActivePage(_currentPageIndex);
		}

		private void OnNextPageClicked()
		{
			var nextPageIndex = _currentPageIndex + 1;
			// Clicks past the last page are ignored. With _pagesCount 4 and current page 4, the
			// next index 5 returns early.
			if (nextPageIndex > _pagesCount)
			{
				return;
			}
			_currentPageIndex = nextPageIndex;
			UpdateActivePage(nextPageIndex);
		}

		private void OnPreviousPageClicked()
		{
			var previousPageIndex = _currentPageIndex - 1;

			if (previousPageIndex < 0)
			{
				return;
			}
			_currentPageIndex = previousPageIndex;
			UpdateActivePage(previousPageIndex);
		}

		private void SaveSelectedItems()
		{
			_selectedCardIndexList = new List<List<SlotBookItem>>();

			foreach (BookPage page in _bookData.pages)
			{
				_selectedCardIndexList.Add(new List<SlotBookItem>());
				foreach (PrizeDetailsMessage item in page.prizeDetails)
				{
					// Indexes by pageId, so pageIds must match the pages' positions 0..n-1 in list
					// order, or this indexing goes out of range.
					_selectedCardIndexList[page.pageId].Add(new SlotBookItem
						(item.CardId, item.PrizeType, item.PrizeValue));
				}
			}
		}

		private void OnItemClicked(int itemId, CancellationToken token)
		{
			TryCollectItem(itemId, token);
		}

		/// <summary>
		/// Fire-and-forget wrapper for the event handler: cancellation is swallowed here, and other
		/// exceptions are not caught.
		/// </summary>
		private async void TryCollectItem(int selection, CancellationToken mergedToken)
		{
			try
			{
				await CollectItemAsync(selection, mergedToken);
			}
			catch (OperationCanceledException)
			{
			}
		}

		public async Task CollectItemAsync(int selection, CancellationToken mergedToken)
		{
			if (!_bookPopupController.IsItemEnabled(selection))
			{
				return;
			}

			// Cards listed in this page's prize details from the book data are treated as already
			// opened.
			if (_bookData.pages[_currentPageIndex].prizeDetails.Select(i => i.CardId).Contains(selection))
			{
				return;
			}

			// The watermark price check applies only when no pick-again is active. Otherwise the
			// card can be opened regardless of balance.
			if (_bookData.pages[_currentPageIndex].cardPrices[selection] > _watermarkBalance && !_isPickAgainEnabled &&
				!_isPickAgainRestore)
			{
				_bookPopupController.ShowNotEnoughWatermarksTooltip(selection);
				return;
			}

			// Items and buttons stay disabled for the whole request. The finally block re-enables
			// them on a null result, on cancellation and on success.
			_bookPopupController.DisableItems();
			_bookPopupController.DisableButtons();

			try
			{
				var result = await _requestHelper.CollectItemOnPageAsync<BookItemCollectResponse>(selection, _currentPageIndex,
					mergedToken);

				if (result == null)
				{
					return;
				}

				mergedToken.ThrowIfCancellationRequested();

				await ProcessWinActionAsync(selection, result, mergedToken);
			}
			finally
			{
				_bookPopupController.EnableItems();
				_bookPopupController.EnableButtons();
			}
		}

		/// <summary>
		/// Hook for subclasses to react to a collect response. The base version does nothing.
		/// </summary>
		public virtual Task ProcessWinActionAsync(int selection, BookItemCollectResponse result, CancellationToken token)
		{
			return Task.CompletedTask;
		}

		/// <summary>
		/// AddCustomInitializeActions runs at the end of InitializeCounters.
		/// AdditionalUpdatePageActions runs inside every UpdateActivePage, before the pick-again
		/// unlock. RunBeforeMainPopupShowActions runs when the popup raises PopupIsOpened.
		/// </summary>
		public virtual void RunBeforeMainPopupShowActions() { }
		public virtual void AdditionalUpdatePageActions(int pageIndex) { }
		public virtual void AddCustomInitializeActions() { }
	}
}
