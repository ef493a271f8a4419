/*
 * Runs the two-page farm and market popup, showing store cards, a drops counter, a veggie header
 * and a win box. The owner calls SetEnvironments before Init, because Init reads the machine
 * environment and the request helper. A click on a farm card becomes a BuyItemClicked or
 * CollectItemClicked event, and the handler answers through PreventClicks, BuyItem or CollectItem,
 * and RestoreClickState. A click on a market card sends its own collect request and closes the
 * popup on a bonus win. ClosePopup disposes the pages, stops running actions, cancels the shared
 * token source and raises CloseFarmMarket along with a close message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotCommon.Slot179;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot125;
using TelmeRia.Slot.SlotMarket;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.UI;

namespace TelmeRia.Slot.Slot.Slot185.FarmMarket
{
    [SlotResource("slot/popups/farmarket/scene.object")]
    internal class Slot185FarmMarketPopup : BaseSlotMarketPopup
    {
        public override double WinAmount { get; protected set; }
        public override bool IsBonusWin { get; protected set; }
        public override bool IsFreeSpinsWin { get; protected set; }
        public override CollectResponse LastCollectResponse { get; protected set; }

        public event Action<int, int> BuyItemClicked;
        public event Action<int, int> CollectItemClicked;
        public event Action CloseFarmMarket;
        /// <summary>
        /// Invoked by UpdateWinText with each displayed win, including the 0 passed during Init.
        /// </summary>
        public Action<double> UpdateBalance;
        public Action<CollectResponse> OnBonusEntered;
        /// <summary>
        /// Reads the token source passed to SetEnvironments, so once ClosePopup cancels it, delayed
        /// completion callbacks are skipped.
        /// </summary>
        private bool IsCanceled { get { return _cancellationTokenSource.IsCancellationRequested; } }

        /// <summary>
        /// _pages is indexed by list position, so this relies on each page's position matching its
        /// id; Init adds the farm page first and the market page second.
        /// </summary>
        private AbstractSlotStorePage ActivePage { get { return _pages[_currentPageId]; } }
        private List<SlotStoreItemInfo> ActivePageInfo { get { return _popupInfo.PageItems[_currentPageId]; } }
        /// <summary>
        /// First throws if no page has a different id; with the two pages built in Init it returns
        /// the page that is not shown.
        /// </summary>
        private AbstractSlotStorePage InactivePage { get { return _pages.First(page => { return page.PageId != _currentPageId; }); } }

        private bool CanBuyVeggie { get { return _popupInfo.PageItems[(int)Pages.Farm].Any(x => { return x.ItemState == StoreItemState.CanBuy; }); } }
        /// <summary>
        /// Casts every farm item to Slot185FarmPageItemInfo, so a farm list entry of another type
        /// throws InvalidCastException here.
        /// </summary>
        private bool CanHarvestVeggie { get { return _popupInfo.PageItems[(int)Pages.Farm].Any(x => { return ((Slot185FarmPageItemInfo) x).ProgressState == FarmPageItemProgress.ReadyToCrop; }); } }
        private bool CanBuyBonus { get { return _popupInfo.PageItems[(int)Pages.Market].Any(x => { return x.ItemState == StoreItemState.CanBuy; }); } }

        private IGameSession _gameSession;
        private IEventAggregator _eventAggregator;
        private CancellationTokenSource _cancellationTokenSource;
        private Slot185RequestHelperComponent _requestHelper;
        private MachineEnvironment _machineEnvironment;

        /// <summary>
        /// Used as the trailing wait in StartActionWithDelay, after the animation and before its
        /// completion callback.
        /// </summary>
        private int _delayAfterAllCardsOpened;

        private ButtonNode _closeBtn;
        private ButtonNode _farmBtn;
        private ButtonNode _marketBtn;
        private ButtonNode _outOfDropsCloseTooltipBtn;

        private BitmapTextNode _dropsText;
        private BitmapTextNode _winText;

        private ControlNode _farmMarket;
        private ControlNode _winBoxAnimation;
        private ControlNode _outOfDropsTooltip;
        private ControlNode _tutorial;
        private ControlNode _veggieHeader;
        private ControlNode _questionMarkIdleSound;


        private Slot125ActionActivatorProvider _actionActivatorProvider;

        private readonly List<AbstractSlotStorePage> _pages = new List<AbstractSlotStorePage>();

        private int _currentPageId;
        private int _dropsCount;

        private bool _isOutOfCurrencyVisible;
        private bool _isTutorialActive;

        private Slot185FarmMarketPopupHeader _headerComponent;
        private CollectStoreItemBalanceUpdateAnimator _animator;
        private QueuedIdleStateAnimator _idleStateAnimator;

        private Slot185FarmPage _farmPage;
        private Slot185MarketPage _marketPage;

        private Slot185FarmMarketPopupInfo _popupInfo;

        public Slot185FarmMarketPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Must run before Init, which reads _machineEnvironment, _requestHelper and
        /// _delayAfterAllCardsOpened.
        /// </summary>
        public void SetEnvironments(MachineEnvironment machineEnvironment,
                                IGameSession gameSession,
                                CancellationTokenSource cancellationTokenSource,
                                Slot185RequestHelperComponent requestHelper,
                                int delayAfterAllCardsOpened)
        {
            _machineEnvironment = machineEnvironment;
            _gameSession = gameSession;
            _eventAggregator = machineEnvironment.EventAggregator;
            _cancellationTokenSource = cancellationTokenSource;
            _requestHelper = requestHelper;
            _delayAfterAllCardsOpened = delayAfterAllCardsOpened;
        }

        public void Init(Slot185FarmMarketPopupInfo popupInfo)
        {
            _popupInfo = popupInfo;

            // Currencies must contain a Drop entry; without one Find returns null and reading
            // Quantity throws.
            _dropsCount = _popupInfo.Currencies.Find(item => { return item.Type == FarmCurrencyType.Drop; }).Quantity;
            _currentPageId = _popupInfo.CurrentPageId;

            // Uses the machine environment's token rather than the popup's own source, so
            // ClosePopup's cancel does not reach this animator.
            _idleStateAnimator = new QueuedIdleStateAnimator(Game.FramePulse, _machineEnvironment.CancellationTokenSource.Token, 3000, 4000);

            _actionActivatorProvider = new Slot125ActionActivatorProvider(Game.FramePulse);

            var parent = _farmMarket.FindById<ControlNode>("flying_veggies");
            _animator = new CollectStoreItemBalanceUpdateAnimator(Game.FramePulse, parent, parent.FindById<AbstractTextRendererNode>("crop_amount").TextRenderer, 750);

            // The pages must be created here before the card setup below, because ActivePage and
            // InactivePage index into _pages.
            InitializeFarm();
            InitializeMarket();

            InitializeActiveCards();
            InitializeInactiveCards();

            InitializeHeader(_veggieHeader, _popupInfo.Currencies);

            UpdateGemsCount();
            UpdateActivePage();
            UpdateActiveCards();

            UpdateWinText(0);

            SubscribeNavigationButtons();
            // Comes after UpdateActivePage, which sets the buttons' Disabled state; running the
            // tutorial earlier would let that call re-enable navigation.
            ShowTutorial(_popupInfo.IsTutorialActive);

            // Glows only while the farm page is open and the market has an item in CanBuy state.
            MakeMarketButtonGlowIfShould();
        }

        /// <summary>
        /// Resolves the scene nodes by id; every other method depends on these fields being set.
        /// </summary>
        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _farmMarket = FindById<ControlNode>("farmarket");
            _questionMarkIdleSound = _farmMarket.FindById<ControlNode>("qm_idle");
            _dropsText = _farmMarket.FindById<BitmapTextNode>("drop_count");
            _winText = _farmMarket.FindById<BitmapTextNode>("win_text");
            _winBoxAnimation = _farmMarket.FindById<ControlNode>("anim_win_box");
            _tutorial = _farmMarket.FindById<ControlNode>("tutorial_arrow");
            _closeBtn = _farmMarket.FindById<ButtonNode>("close_btn");
            _marketBtn = _farmMarket.FindById<ButtonNode>("market_btn");
            _farmBtn = _farmMarket.FindById<ButtonNode>("farm_btn");
            _veggieHeader = _farmMarket.FindById<ControlNode>("veggie_header");
            _outOfDropsTooltip = _farmMarket.FindById<ControlNode>("no_drops_popup");
            _outOfDropsCloseTooltipBtn = _outOfDropsTooltip.FindById<ButtonNode>("cont_button");
        }

        private void SubscribeNavigationButtons()
        {
            _closeBtn.Clicked += ClosePopup;
            // Switching pages clears queued idle animations first, so idle effects from the old
            // page don't play on the new one.
            _farmBtn.Clicked += () => {
                _idleStateAnimator.Clear();

                _closeBtn.PostStateMachineEvent("up");
                _veggieHeader.PostStateMachineEvent("default");
                _currentPageId = (int)Pages.Farm;
                UpdateActivePage();
                MakeMarketButtonGlowIfShould();
            };
            _marketBtn.Clicked += () => {
                _idleStateAnimator.Clear();

                _veggieHeader.PostStateMachineEvent("market");
                _closeBtn.PostStateMachineEvent("up2");
                _currentPageId = (int)Pages.Market;
                UpdateActivePage();
                MakeFarmButtonGlowIfShould();
            };
            _outOfDropsCloseTooltipBtn.Clicked += HideOutOfGems;
        }

        /// <summary>
        /// During the tutorial only farm card 0 accepts touches.
        /// </summary>
        private void DisableAllCardsExceptFirst()
        {
            _farmPage.SetTouchableForAllItems(false);
            _farmPage.SetItemTouchable(0, true);
        }

        /// <summary>
        /// Starts at 1 because card 0 stays touchable during the tutorial; with 3 current prices,
        /// cards 1 and 2 are enabled.
        /// </summary>
        private void EnableCardsWhichWeCanBuy()
        {
            for (var i = 1; i < _requestHelper.GetCurrentPrices().Count; ++i)
            {
                _farmPage.SetItemTouchable(i, true);
            }
        }

        private void ShowTutorial(bool isTutorialActive)
        {
            // The tutorial shows only when the flag is set and the request helper reports enough
            // drops for a card.
            if (isTutorialActive && _requestHelper.IsEnoughGemsToBuyCard(_dropsCount))
            {
                DisableNavigation(true);
                DisableAllCardsExceptFirst();

                _isTutorialActive = true;
                _tutorial.PostStateMachineEvent("show");
            }
        }

        /// <summary>
        /// Called on every card selection through SetEnableBySelectItem; after the first call the
        /// flag is false, so TutorialPassed is sent at most once per shown tutorial.
        /// </summary>
        private void HideTutorial()
        {
            if (_isTutorialActive)
            {
                DisableNavigation(false);
                EnableCardsWhichWeCanBuy();

                _isTutorialActive = false;
                _tutorial.PostStateMachineEvent("hide");

                _eventAggregator.SendMessage(new SlotEvents.TutorialPassed());
            }
        }

        private void UnsubscribeCards()
        {
            _pages.ForEach(item => item.Dispose());
        }

        private void InitializeFarm()
        {
            _farmPage = new Slot185FarmPage((int)Pages.Farm, _idleStateAnimator, _questionMarkIdleSound);
            _farmPage.InitComponent(_farmMarket.FindById<ContainerNode>("page0"));
            _farmPage.ItemClicked += OnFarmItemClicked;
            _pages.Add(_farmPage);
        }

        private void InitializeMarket()
        {
            _marketPage = new Slot185MarketPage((int)Pages.Market, _idleStateAnimator);
            _marketPage.InitComponent(_farmMarket.FindById<ContainerNode>("page1"));
            _marketPage.ItemClicked += OnMarketItemClicked;
            _pages.Add(_marketPage);
        }

        private void InitializeActiveCards()
        {
            ActivePage.SetTouchableForAllItems(true);
        }

        private void InitializeInactiveCards()
        {
            InactivePage.SetTouchableForAllItems(false);
        }

        /// <summary>
        /// Each currency goes to the header by type; the header ignores types it has no counter
        /// for.
        /// </summary>
        private void InitializeHeader(ControlNode header, List<FarmCurrencyInfo> cardsList)
        {
            _headerComponent = new Slot185FarmMarketPopupHeader(header);
            cardsList.ForEach(card => _headerComponent.SetItemQuantity(card.Type, card.Quantity));
        }

        private void OnFarmItemClicked(int pageId, int itemId)
        {
            // The item is looked up in the active page's list; a missing id or a non-farm item
            // type ends the click with no effect.
            var itemInfo = ActivePageInfo.Find(item => { return item.ItemId == itemId; }) as Slot185FarmPageItemInfo;

            if (itemInfo == null)
            {
                return;
            }

            // A bought item reacts only when ReadyToCrop. A CanBuy item locks input and raises a
            // buy. A CanNotBuy item shows the tooltip only when it costs more than the drops held:
            // with a price of 5 and 3 drops the tooltip appears, with a price of 3 and 5 drops
            // nothing happens.
            switch (itemInfo.ItemState)
            {
                case StoreItemState.WasBought:
                    if (itemInfo.ProgressState == FarmPageItemProgress.ReadyToCrop)
                    {
                        SetEnableBySelectItem(itemId, false);
                        CollectItemClicked?.Invoke(pageId, itemId);
                    }
                    break;
                case StoreItemState.CanBuy:
                    SetEnableBySelectItem(itemId, false);
                    BuyItemClicked?.Invoke(pageId, itemId);
                    break;
                case StoreItemState.CanNotBuy:
                    if (itemInfo.ItemPrice > _dropsCount)
                    {
                        ShowOutOfCurrency();
                    }
                    break;
            }
        }

        /// <summary>
        /// Passing false locks the chosen card, the close button and the navigation buttons, and it
        /// always dismisses the tutorial.
        /// </summary>
        private void SetEnableBySelectItem(int itemId, bool enable)
        {
            HideTutorial();
            ActivePage.SetItemTouchable(itemId, enable);
            DisableClose(!enable);
            DisableNavigation(!enable);
        }

        public void CollectItem(Slot185FarmPageItemInfo itemInfo, List<FarmCurrencyInfo> currencies, List<SlotStoreItemInfo> marketItemsInfo)
        {
            // Header counts, the veggie header state (for example "corn_crop") and the market page
            // refresh only once the farm page's collect animation calls back.
            _farmPage.CollectItem(itemInfo, _animator, _farmMarket, () => {
                currencies.ForEach(card => _headerComponent.SetItemQuantity(card.Type, card.Quantity));
                _veggieHeader.PostStateMachineEvent(itemInfo.Type.String() + "_crop");
                _marketPage.UpdatePageItemsState(marketItemsInfo);
            });

            // Runs at once rather than in the callback, and it checks the market items held in
            // _popupInfo.
            MakeMarketButtonGlowIfShould();
        }

        /// <summary>
        /// Updates the drops first so the counter and card availability reflect the new balance
        /// before the bought card is marked.
        /// </summary>
        public void BuyItem(SlotStoreItemInfo itemInfo, int drops, double collectWin)
        {
            SetDropsCount(drops);

            UpdateGemsCount();
            UpdateActiveCards();

            _farmPage.BuyItem(itemInfo);

            WinAmount = collectWin;

            UpdateWinText(WinAmount);
        }

        /// <summary>
        /// The presenter wraps each buy and collect request between this and RestoreClickState.
        /// </summary>
        public void PreventClicks()
        {
            ActivePage.PreventClicks();
            DisableClose(true);
            DisableNavigation(true);
        }

        public void RestoreClickState()
        {
            ActivePage.RestoreClickState();
            DisableClose(false);
            DisableNavigation(false);
        }

        private void ShowOutOfCurrency()
        {
            // Guards against repeated clicks posting "show" again while the tooltip is already
            // open.
            if (_isOutOfCurrencyVisible)
            {
                return;
            }

            DisableNavigation(true);
            _isOutOfCurrencyVisible = true;
            _outOfDropsTooltip.PostStateMachineEvent("show");
        }

        /// <summary>
        /// The market page stays locked while the request runs. A null response or a non-bonus
        /// result re-enables it. A bonus closes the popup, which cancels the token, and then hands
        /// the response to OnBonusEntered.
        /// </summary>
        private async void OnMarketItemClicked(int pageId, int itemId)
        {
            _marketPage.SetTouchableForAllItems(false);

            var response = await _requestHelper.CollectItemOnPageAsync<FarmCollectResponse>(itemId, pageId, _cancellationTokenSource.Token);

            if (response == null)
            {
                _marketPage.SetTouchableForAllItems(true);
                return;
            }

            if (!response.bonusWin)
            {
                _marketPage.SetTouchableForAllItems(true);
                return;
            }

            ClosePopup();
            OnBonusEntered?.Invoke(response);
        }

        private void HideOutOfGems()
        {
            DisableNavigation(false);
            _isOutOfCurrencyVisible = false;
            _outOfDropsTooltip.PostStateMachineEvent("hide");
        }

        private void UpdateGemsCount()
        {
            _dropsText.TextRenderer.Text = _dropsCount.ToCommaSeparatedString();
        }

        private void UpdateActivePage()
        {
            // The popup's state event is "page" followed by the id, for example "page1" for the
            // market.
            _farmMarket.PostStateMachineEvent("page" + _currentPageId);

            // Only the button that leads to the other page is shown and enabled.
            UpdatePageButtonVisibility(_farmBtn, _currentPageId == (int)Pages.Market);
            UpdatePageButtonVisibility(_marketBtn, _currentPageId == (int)Pages.Farm);

            ActivePage.UpdatePageItemsState(ActivePageInfo);
        }

        private void UpdatePageButtonVisibility(ButtonNode button, bool isVisible)
        {
            button.PostStateMachineEvent(isVisible ? "up" : "dis");
            // Disabled mirrors visibility, so a hidden button can't be clicked.
            button.Disabled = !isVisible;
        }

        private void MakeMarketButtonGlowIfShould()
        {
            if ((_currentPageId == (int)Pages.Farm) && (CanBuyBonus))
            {
                _marketBtn.PostStateMachineEvent("up2");
            }
        }

        private void MakeFarmButtonGlowIfShould()
        {
            // Harvestable crops take precedence ("up3") over buyable crops ("up2"); otherwise the
            // plain state is used.
            if (CanHarvestVeggie)
            {
                _farmBtn.PostStateMachineEvent("up3");
            }
            else if (CanBuyVeggie)
            {
                _farmBtn.PostStateMachineEvent("up2");
            }
            else
            {
                _farmBtn.PostStateMachineEvent("up");
            }
        }

        private void UpdateActiveCards()
        {
            ActivePage.UpdateAvailabilityToBuy(ActivePageInfo);
        }

        private void UpdateWinText(double winAmount)
        {
            _winText.TextRenderer.Text = winAmount.ToCommaSeparatedString();
            // The win box animation plays only for a positive win, but UpdateBalance is invoked
            // for every value, including 0.
            if (winAmount > 0)
            {
                StartActionWithDelay(0, _winBoxAnimation.GetAnimation("show"));
            }
            UpdateBalance?.Invoke(winAmount);
        }

        /// <summary>
        /// The sequence is: wait delay, play the animation, wait _delayAfterAllCardsOpened, then
        /// run onDone unless the popup was canceled in the meantime.
        /// </summary>
        private void StartActionWithDelay(int delay, AbstractIntervalAction animation, Action onDone = null)
        {
            var onTimerEnd = new DelayAction(_delayAfterAllCardsOpened);
            onTimerEnd.Done += () => {
                if (!IsCanceled)
                {
                    onDone?.Invoke();
                }
            };

            var seq = new SequenceInterval(new DelayAction(delay), animation, onTimerEnd);

            _actionActivatorProvider.StartAction(seq, null);
        }

        private void DisableClose(bool value)
        {
            _closeBtn.Disabled = value;
        }

        private void DisableNavigation(bool value)
        {
            _farmBtn.Disabled = value;
            _marketBtn.Disabled = value;
        }

        /// <summary>
        /// Pages are disposed and actions stopped before the token is canceled, and Close comes
        /// last, after listeners have been notified.
        /// </summary>
        private void ClosePopup()
        {
            UnsubscribeCards();
            _actionActivatorProvider.Stop();
            _cancellationTokenSource.Cancel();
            if (LastCollectResponse != null)
            {
                _gameSession.UpdateData(LastCollectResponse.userLevel, LastCollectResponse.userStatus);
            }
            CloseFarmMarket?.Invoke();
            // The message carries whether any farm crop is still ready to harvest when the popup
            // closes.
            _eventAggregator.SendMessage(new MarketPopupCloseEvent(CanHarvestVeggie));
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The popup disposes the token source it was given in SetEnvironments, so the
                // caller must not reuse that source afterwards.
                _cancellationTokenSource.Dispose();
                _idleStateAnimator.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Broadcasts the new count, but the on-screen text changes only when UpdateGemsCount runs
        /// afterwards.
        /// </summary>
        private void SetDropsCount(int count)
        {
            _dropsCount = count;
            _eventAggregator.SendMessage(new Slot179Events.GemsCountChanged(count));
        }
    }
}
