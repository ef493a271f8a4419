/*
 * Binds the book's scene object to code. It looks up the navigation, close and counter nodes,
 * wraps each "item_{n}" node in a button control whose id is its position, and raises
 * NextPageClicked, PreviousPageClicked and Selected from their clicks. All per-card calls go
 * through GetButtonUiControl, so the card ids callers pass are those positions. State changes are
 * sent as state-machine event strings to item nodes, the pages node or the buttons, while counter,
 * price and win texts are written directly. InitializeComponents fills every node field that the
 * other members rely on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot270.Book.Popups;
using TelmeRia.Slot.Slot.Slot270.Popups;
using TelmeRia.Shared.Slot.Book;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot270.Book
{
    [SlotResource("album/scene.object")]
    public class Slot270BookPopup : PopupV3Layout<Unit>
    {
        private AbstractButtonNode? _prevPageButton;
        private AbstractButtonNode? _nextPageButton;
        private AbstractButtonNode? _closeButton;
        private AbstractNode? _pagesObject;
        private AbstractNode? _totalWatermarksCounterObject;
        private AbstractTextRendererNode? _totalWatermarksCounterTextObject;
        /// <summary>
        /// Holds one control per item node, in the order FindAllByPattern returned them, and each
        /// control's Id is its index here.
        /// </summary>
        private readonly List<Slot270ButtonUiControl> _chooseButtonsUiList = new List<Slot270ButtonUiControl>();

        public event Action? NextPageClicked;
        public event Action? PreviousPageClicked;
        public event Action<int>? Selected;

        public void EnableCloseButton() => _closeButton.Disabled = false;
        public void DisableCloseButton() => _closeButton.Disabled = true;
        public void EnableNextPageButton() => _nextPageButton.Disabled = false;
        public void DisableNextPageButton() => _nextPageButton.Disabled = true;
        public void EnablePreviousPageButton() => _prevPageButton.Disabled = false;
        public void DisablePreviousPageButton() => _prevPageButton.Disabled = true;

        public Slot270BookPopup(ContainerNode node) : base(node) { }

        public void SetWatermarkCount(int count) => _totalWatermarksCounterTextObject.TextRenderer.Text = count.ToString();

        public void RunWatermarkCounterAnimation() => _totalWatermarksCounterObject.PostStateMachineEvent("anim");

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _prevPageButton = _sceneObject.FindById<AbstractButtonNode>("back_button");
            _nextPageButton = _sceneObject.FindById<AbstractButtonNode>("next_button");
            var uiItems = _sceneObject.FindAllByPattern<AbstractNode>("item_{0}");
            _pagesObject = _sceneObject.FindById<AbstractNode>("pages");
            // The counter nodes are searched under the pages node, not the whole scene.
            _totalWatermarksCounterObject = _pagesObject.FindById<AbstractNode>("WatermarksCounter");
            _totalWatermarksCounterTextObject = _pagesObject.FindById<AbstractTextRendererNode>("totalValueText");
            _closeButton = _sceneObject.FindById<ButtonNode>("CloseBtn");
            // Ids are 0-based positions, so the third node found gets id 2.
            for (var i = 0; i < uiItems.Count; i++)
            {
                var uiItem = new Slot270ButtonUiControl(uiItems[i], i);
                uiItem.Selected += OnItemClicked;
                _chooseButtonsUiList.Add(uiItem);
            }

            // Only next and previous are wired to events here; the close button is looked up but
            // its clicks are not handled in this class.
            SubscribeButtonsClicked();
        }

        private void SubscribeButtonsClicked()
        {
            _nextPageButton.Clicked += OnNextPageClicked;
            _prevPageButton.Clicked += OnPreviousPageClicked;
        }

        private void OnItemClicked(int id) => Selected?.Invoke(id);

        private void OnNextPageClicked() => NextPageClicked?.Invoke();

        private void OnPreviousPageClicked() => PreviousPageClicked?.Invoke();

        /// <summary>
        /// On index 0 the previous button gets "dis", and when the index equals pagesCount the next
        /// button gets "dis". Both cases return early, so only other indices put both buttons in
        /// "up".
        /// </summary>
        public void InitializeNavigateButtons(int currentPageIndex, int pagesCount)
        {
            if (currentPageIndex == 0)
            {
                _prevPageButton.PostStateMachineEvent("dis");
                return;
            }

            if (currentPageIndex == pagesCount)
            {
                _nextPageButton.PostStateMachineEvent("dis");
                return;
            }

            _nextPageButton.PostStateMachineEvent("up");
            _prevPageButton.PostStateMachineEvent("up");
        }
        
        /// <summary>
        /// Every item gets the same state first, then the pages node switches to the event named
        /// after the page, so id 3 posts "page3". For a completed page, the first active "item"
        /// node under pages is then posted "unlocked".
        /// </summary>
        public void InitializePageState(int currentPageId, string state, bool pageCompleted)
        {
            _chooseButtonsUiList.ForEach(i => i.SetItemState(state));
            _pagesObject.PostStateMachineEvent($"page{currentPageId}");
            if (pageCompleted)
            {
                _pagesObject.FindAllById<AbstractNode>("item").First(i => i.Active).PostStateMachineEvent("unlocked");
            }
        }

        public void SetItemWinAmount(int cardId, double winAmount)
        {
            GetButtonUiControl(cardId).SetItemCoinsAmount(winAmount);
        }

        public void SetItemWinState(int cardId, int prizeTypeId)
        {
            GetButtonUiControl(cardId).SetWinItemState(prizeTypeId);
        }

        /// <summary>
        /// Maps each prize's card type string to a prize type id: Coins is 0 and also gets its
        /// amount written, FreeSpins is 1, PickAgain is 2 and RewardAll is 3. A type matching none
        /// of these leaves the card untouched. The checks are separate ifs, so each prize is tested
        /// against all four.
        /// </summary>
        public void SetItemsState(IList<SlotBookItem> prizeMessages)
        {
            foreach (var prize in prizeMessages)
            {
                if (prize.CardType == BookPrizeDetailsType.Coins.String())
                {
                    GetButtonUiControl(prize.CardId).SetItemCoinsAmount(prize.CardValue);
                    GetButtonUiControl(prize.CardId).SetSelectedItemState(0);
                }
                if (prize.CardType == BookPrizeDetailsType.FreeSpins.String())
                {
                    GetButtonUiControl(prize.CardId).SetSelectedItemState(1);
                }
                if (prize.CardType == BookPrizeDetailsType.PickAgain.String())
                {
                    GetButtonUiControl(prize.CardId).SetSelectedItemState(2);
                }
                if (prize.CardType == BookPrizeDetailsType.RewardAll.String())
                {
                    GetButtonUiControl(prize.CardId).SetSelectedItemState(3);
                }
            }
        }

        public void ShowNotEnoughWatermarksTooltip(int cardId)
        {
            GetButtonUiControl(cardId).ShowNotEnoughWatermarksTooltip();
        }

        /// <summary>
        /// Prices are assigned by list position, so cardPrices[i] goes to the item with id i;
        /// prices {50, 80} set items 0 and 1 only.
        /// </summary>
        public void SetItemsPrice(IList<int> cardPrices)
        {
            for (var i = 0; i < cardPrices.Count; i++)
            {
                GetButtonUiControl(i).SetItemPrice(cardPrices[i]);
            }
        }

        public void SetMultipleItemsState(List<int> itemsList, string state)
        {
            itemsList.ForEach(i => GetButtonUiControl(i).SetItemState(state));
        }

        public void UnlockAllCards(string state)
        {
            _chooseButtonsUiList.ForEach(i => i.SetItemState(state));
        }

        /// <summary>
        /// Animates the same first active "item" node that InitializePageState marks unlocked,
        /// using the popup's own cancellation token rather than one from a caller.
        /// </summary>
        public Task RunCompletePageAnimationAsync()
        {
            return _pagesObject.FindAllById<AbstractNode>("item").First(i => i.Active).PostStateMachineEventAsync("anim", _cancelationToken);
        }

        public Task SetItemStateAsync(int cardId, string state, CancellationToken token)
        {
            return GetButtonUiControl(cardId).SetItemStateAsync(state, token);
        }

        /// <summary>
        /// Linear search by Id that returns null when no item has that id.
        /// </summary>
        private Slot270ButtonUiControl GetButtonUiControl(int id)
        {
            return _chooseButtonsUiList.Find(i => i.Id == id);
        }

        public bool IsItemEnabled(int cardId)
        {
            return GetButtonUiControl(cardId).IsEnabled;
        }

        /// <summary>
        /// Sets only each control's IsEnabled flag, which is read back through IsItemEnabled and
        /// not on the click path here.
        /// </summary>
        public void EnableItems()
        {
            _chooseButtonsUiList.ForEach(i => i.IsEnabled = true);
        }
        
        public void DisableItems()
        {
            _chooseButtonsUiList.ForEach(i => i.IsEnabled = false);
        }

        /// <summary>
        /// Returns true for every back request and does nothing else here.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return true;
        }
    }
}
