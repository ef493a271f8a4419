/*
 * Runs the book popup, where the player spends gems to feed the dragon on the active page. Init
 * reads the book feature from the start-game spin response, loads and wraps one page per entry,
 * then syncs the gem, progress, price, level and win labels and starts the idle timer. Each feed
 * click takes the price off the local gem count at once, then waits on a one-slot semaphore so
 * collect requests go to the server one at a time. The win, bonus flag and free-spins flag build
 * up across clicks, and the UI unlocks only when the last pending click finishes. A free-spins or
 * bonus win stops the queued clicks through _cancelAllRequests and closes the popup after an
 * animation.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.Slot179;
using TelmeRia.Slot.Slot.Slot125;
using TelmeRia.Slot.SlotCommon.Slot179;
using TelmeRia.Slot.SlotMarket;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using StartGameResponse = TelmeRia.Core.ReelNetAPI.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot179.MonsterBook
{
    [SlotResource("slot/popups/monstersbook/scene.object")]
    internal partial class Slot179MonsterBookPopup : BaseSlotMarketPopup
    {
        /// <summary>
        /// {0} is filled with the zero-based page index, so page 2 loads ".../page2/page.object".
        /// </summary>
        private const string PageFileName = "slot/popups/monstersbook/page{0}/page.object";
        private const string FeedFlyObjectName = "slot/popups/monstersbook/feed_fly.object";
        private const string WinFlyObjectName = "slot/popups/monstersbook/win_fly.object";
        private const string PagesHolderId = "pages";
        private const string EnergyCounterId = "energy_count_txt";
        private const string EnergyButtonLabelId = "energy_button_txt";
        private const string DragonLevelLabelId = "dragon_level_txt";
        private const string ProgressDragonId = "progress_dragon";
        private const string FeedProgressId = "feed_progress";
        private const string FeedButtonId = "feed_button";
        private const string FeedHolderId = "feed_holder";
        private const string FeedTargetId = "feed_target";
        private const string WinBoxId = "win_box";

        /// <summary>
        /// Holds one entry per book page, in index order, filled by InitializePages; both page
        /// indices point into this list.
        /// </summary>
        private readonly List<Slot179PageInfo> _pages = new List<Slot179PageInfo>();
        /// <summary>
        /// Lets only one collect request and feed animation run at a time; further feed clicks wait
        /// here in turn.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        private Slot179Config _config;
        private IGameSession _gameSession;
        private IEventAggregator _eventAggregator;
        private IResourceFactory _resourceFactory;
        private ISlotMarketRequestHelper _requestHelper;

        private ActionLauncher _actionLauncher;
        private ActionActivator _feedActionActivator;
        private Slot125ActionActivatorProvider _actionActivatorProvider;

        private Slot179BookFlyingObjectActivator _feedFlyingObjectActivator;
        private Slot179BookFlyingObjectActivator _winFlyingObjectActivator;

        private ContainerNode _pagesHolder;
        private ControlNode _startFsAnimation;
        private BitmapTextNode _gemsText;
        private BitmapTextNode _winText;
        private BitmapTextNode _feedPriceText;
        private BitmapTextNode _dragonLevel;
        private ButtonNode _closeBtn;
        private ButtonNode _prevBtn;
        private ButtonNode _nextBtn;
        private ButtonNode _feedButton;
        private ControlNode _winBoxHolder;
        private ControlNode _outOfGemsTooltip;
        private ControlNode _tutorial;

        private ControlNode _feedProgressBarHolder;
        private ProgressBarNode _feedProgressBar;

        private GameTimer _idleTimer;

        private int _gemsCount;
        /// <summary>
        /// _currentPageIndex is the page being viewed and moves with the navigation buttons, while
        /// _currentActivePageIndex is the page being fed; both start at book.currentPage.
        /// </summary>
        private int _currentPageIndex;
        private int _currentActivePageIndex;
        /// <summary>
        /// _collectCounter counts feed clicks that have been accepted but not finished;
        /// _feedCounter counts the feeds left before the current dragon's bar is full.
        /// </summary>
        private int _collectCounter;
        private int _feedCounter;
        /// <summary>
        /// Once set, waiting clicks release the semaphore and undo their count without sending a
        /// request; it is cleared when the last pending click finishes.
        /// </summary>
        private bool _cancelAllRequests;
        private bool _isOutOfGemsVisible;
        private bool _isTutorialActive;

        private bool IsCanceled => _cancelationToken.IsCancellationRequested;
        private Slot179PageInfo ActivePage => _pages[_currentActivePageIndex];
        private Slot179PageInfo CurrentPage => _pages[_currentPageIndex];
        private int PageCount => _pages.Count;

        public override double WinAmount { get; protected set; }
        public override bool IsBonusWin { get; protected set; }
        public override bool IsFreeSpinsWin { get; protected set; }
        public override CollectResponse LastCollectResponse { get; protected set; }

        public Slot179MonsterBookPopup(ContainerNode node)
            : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _pagesHolder = _sceneObject.FindById<ContainerNode>(PagesHolderId);
            _startFsAnimation = _sceneObject.FindById<ControlNode>("start_fs");
            _gemsText = _sceneObject.FindById<BitmapTextNode>(EnergyCounterId);
            _winText = _sceneObject.FindById<BitmapTextNode>("win_text");
            _feedPriceText = _sceneObject.FindById<BitmapTextNode>(EnergyButtonLabelId);
            _dragonLevel = _sceneObject.FindById<BitmapTextNode>(DragonLevelLabelId);
            _outOfGemsTooltip = _sceneObject.FindById<ControlNode>("no_gems_popup");
            _tutorial = _sceneObject.FindById<ControlNode>("tutorial_arrow");
            _closeBtn = _sceneObject.FindById<ButtonNode>("btn_close_book");
            _prevBtn = _sceneObject.FindById<ButtonNode>("back_button");
            _nextBtn = _sceneObject.FindById<ButtonNode>("next_button");
            _feedButton = _sceneObject.FindById<ButtonNode>(FeedButtonId);
            _winBoxHolder = _sceneObject.FindById<ControlNode>(WinBoxId);
            _feedProgressBarHolder = _sceneObject.FindById<ControlNode>(ProgressDragonId);
            _feedProgressBar = _sceneObject.FindById<ProgressBarNode>(FeedProgressId);
        }

        public void Init(StartGameResponse startGame, IGameSession gameSession,
            MachineEnvironment machineEnvironment, ISlotMarketRequestHelper requestHelper, Slot179Config config, int gemsCount)
        {
            _gameSession = gameSession;
            _eventAggregator = machineEnvironment.EventAggregator;
            _resourceFactory = machineEnvironment.ResourceFactory;
            _requestHelper = requestHelper;
            _config = config;
            _gemsCount = gemsCount;
            // All three runners use the game's frame pulse, so the feed, win and page animations
            // advance with the frame loop.
            _actionActivatorProvider = new Slot125ActionActivatorProvider(Game.FramePulse);
            _actionLauncher = new ActionLauncher(Game.FramePulse);
            _feedActionActivator = new ActionActivator(Game.FramePulse);


            // A direct cast: Init expects the multi-engine environment, whose reel engines both
            // flying-object activators need.
            MultiEngineMachineEnvironment multiMachineEnvironment = (MultiEngineMachineEnvironment)machineEnvironment;
            _feedFlyingObjectActivator = new Slot179BookFlyingObjectActivator(_sceneObject, Game,
                machineEnvironment.ResourceFactory, multiMachineEnvironment.MultiReelEngines.ReelEngines,
                FeedFlyObjectName, FeedHolderId, FeedTargetId);

            _winFlyingObjectActivator = new Slot179BookFlyingObjectActivator(_sceneObject, Game,
                machineEnvironment.ResourceFactory, multiMachineEnvironment.MultiReelEngines.ReelEngines,
                WinFlyObjectName, "fly_holder", "fly_target");

            // The order matters: the page index must be set before any CurrentPage or ActivePage
            // read, and pages must be wrapped before InitFeedCounter and the label updates read
            // them.
            BookItem book = startGame.SpinResponse.GetBookFeature();
            InitializeCurrentPageIndex(book);
            LoadBookPages(book);
            InitializePages(book);
            InitFeedCounter();
            UpdateGemsCount();
            UpdateActivePage();
            UpdateFeedProgress(ActivePage);
            UpdateFeedPrice(ActivePage);
            UpdateDragonLevel(ActivePage);
            ShowTutorial(startGame);
            // Shows zero with no count-up animation, because a win of 0 skips the animation
            // branch.
            UpdateWinText(0, 0);
            InitIdleTimer();
            Subscribe();
        }

        private int GetIdleAnimationTime()
        {
            // Picks a new random delay between the configured minimum and maximum time each time
            // it is called.
            return RandomUtils.Next(_config.MonsterBook.DragonIdleAnimationMinTime, _config.MonsterBook.DragonIdleAnimationMaxTime);
        }

        private void InitIdleTimer()
        {
            _idleTimer = new GameTimer(GetIdleAnimationTime(), Game.FramePulse, GameTimer.TimerMode.Repeat);
            _idleTimer.Elapsed += OnIdleAnimation;
        }

        private void StartIdleTimer()
        {
            _idleTimer.Start();
        }

        private void StopIdleTimer()
        {
            _idleTimer?.Stop();
        }

        private void ResetIdleTimer()
        {
            // A fresh random delay is drawn after every idle tick, so the idle animations do not
            // repeat at a fixed rhythm.
            _idleTimer.ResetTo(GetIdleAnimationTime());
        }

        private void LoadBookPages(BookItem book)
        {
            for (int i = 0; i < book.pages.Count; i++)
            {
                // Scene files are loaded only to be attached; pages whose file returns null are
                // skipped, and InitializePages later looks up the nodes by their "page{i}" id.
                AbstractNode pageNode = _resourceFactory.Load<AbstractNode>(string.Format(PageFileName, i));

                if (pageNode != null)
                {
                    pageNode.TransformModel.Position = Vector2D.Zero;
                    _pagesHolder.AddChild(pageNode);
                }
            }
        }

        private void InitializeCurrentPageIndex(BookItem book)
        {
            _currentPageIndex = book.currentPage;
            _currentActivePageIndex = book.currentPage;
        }

        private void InitFeedCounter()
        {
            // Feeds left for the current dragon, e.g. a bar size of 10 with progress 7 gives 3. It
            // reads CurrentPage, which is the viewed page, and is called again whenever a new
            // dragon is activated.
            _feedCounter = CurrentPage.DragonProgressSize - CurrentPage.DragonProgress;
        }

        private void InitializePages(BookItem book)
        {
            for (int i = 0; i < book.pages.Count; i++)
            {
                ControlNode pageNode = _sceneObject.FindById<ControlNode>($"page{i}");
                Slot179PageInfo pageInfo = new Slot179PageInfo(i, book.pages[i], pageNode, _actionLauncher, _feedActionActivator, _actionActivatorProvider);
                _pages.Add(pageInfo);
            }
        }

        private void OnIdleAnimation()
        {
            // The idle animation plays only on a page that is active, but the timer is rearmed
            // either way.
            if (CurrentPage.IsPageActive)
            {
                CurrentPage.StartIdleAnimation();
            }

            ResetIdleTimer();
        }

        /// <summary>
        /// Clicks run through several gates. Completed page: ignore. Zero gems or price above the
        /// balance: show the out-of-gems tooltip. Otherwise the price is taken off at once, so
        /// quick clicks use up the local balance before any reply arrives. With 120 gems and a
        /// price of 50, two clicks leave 20 and a third shows the tooltip.
        /// </summary>
        private async void OnFeedButtonClicked()
        {
            if (ActivePage.IsPageCompleted)
            {
                return;
            }

            if (_gemsCount == 0)
            {
                ShowOutOfGems();
                return;
            }

            if (ActivePage.DragonFeedPrice > _gemsCount)
            {
                ShowOutOfGems();
                return;
            }

            _feedCounter--;

            // When this click uses up the dragon's remaining feeds, every button is locked so no
            // more clicks queue up for a full bar.
            if (_feedCounter <= 0)
            {
                DisableCloseNavigationAndFeedButton(true);
            }

            _collectCounter++;
            HideTutorial();
            StopIdleTimer();
            SetAndUpdateGemsCount(_gemsCount - ActivePage.DragonFeedPrice);
            DisableCloseAndNavigation(true);

            await _semaphore.WaitAsync();
            // Applied again after the wait, so the lock holds for the whole time this click owns
            // the semaphore.
            DisableCloseAndNavigation(true);

            // A win or a close has cancelled the queue. This click undoes its count, and the last
            // one to drain re-enables the UI only if the page is still open for feeding and no
            // bonus or free spins were won.
            if (_cancelAllRequests)
            {
                _semaphore.Release();
                _collectCounter--;

                if (_collectCounter == 0 && !ActivePage.IsPageCompleted && !LastCollectResponse.freeSpinsWin && !LastCollectResponse.bonusWin)
                {
                    StartIdleTimer();
                    DisableCloseNavigationAndFeedButton(false);
                    _cancelAllRequests = false;
                }

                return;
            }

            var collectResult = await _requestHelper.CollectItemAsync<CollectResponse>(0, _cancelationToken);

            // A failed collect gives back only the count and the lock. The locally deducted gems
            // are not restored here.
            if (collectResult == null)
            {
                _collectCounter--;

                if (_collectCounter == 0 && !IsCanceled)
                {
                    StartIdleTimer();
                    DisableCloseNavigationAndFeedButton(false);
                }

                _semaphore.Release();
                return;
            }

            if (IsCanceled)
            {
                _collectCounter--;
                _semaphore.Release();
                return;
            }

            LastCollectResponse = collectResult;

            // A bonus or free-spins win stops the remaining queued clicks right away and puts the
            // server's gem count on screen.
            if (collectResult.freeSpinsWin || collectResult.bonusWin)
            {
                _cancelAllRequests = true;
                HideOutOfGems();
                SetAndUpdateGemsCount(collectResult.gemsCount);
                DisableCloseNavigationAndFeedButton(true);
            }

            IsBonusWin |= collectResult.bonusWin;
            IsFreeSpinsWin |= collectResult.freeSpinsWin;

            // The old total is kept so the win label counts up from it, e.g. old 500 plus
            // collectWin 200 animates from 500 to 700.
            double oldWinAmount = WinAmount;
            WinAmount += collectResult.collectWin;

            // Waits for the feed animation, which calls back into the progress, win and cancel
            // actions and into OnNewDragonActivated before the click is counted as done.
            await ActivePage.FeedDragonAsync(collectResult.collectWin, GetProgressUpdateAction(),
                GetWinUpdateAction(collectResult.collectWin, oldWinAmount), GetCancelAction(collectResult.gemsCount), OnNewDragonActivated,
                _feedFlyingObjectActivator, _winFlyingObjectActivator);

            _collectCounter--;

            // Only the last pending click restarts idle, unlocks the buttons and takes the
            // server's gem count, which replaces the balance that was deducted locally.
            if (_collectCounter == 0)
            {
                StartIdleTimer();
                DisableCloseNavigationAndFeedButton(false);

                SetAndUpdateGemsCount(collectResult.gemsCount);
                _cancelAllRequests = false;
            }

            // Free spins take priority; the bonus branch checks the built-up IsBonusWin, so a
            // bonus won by an earlier click also closes the popup here.
            if (collectResult.freeSpinsWin)
            {
                ClosePopupBeforeFreeSpins();
            }
            else if (IsBonusWin)
            {
                ClosePopupBeforeBonusGame();
            }

            _semaphore.Release();
        }

        private void OnNewDragonActivated()
        {
            InitFeedCounter();
        }

        private AbstractIntervalAction GetProgressUpdateAction()
        {
            FuncIntervalAction updateProgress = new FuncIntervalAction(() =>
            {
                UpdateFeedProgress(ActivePage);
                UpdateFeedPrice(ActivePage);
                UpdateDragonLevel(ActivePage);
            }, true);

            return updateProgress;
        }

        private AbstractIntervalAction GetWinUpdateAction(double winAmount, double oldWinAmount)
        {
            FuncIntervalAction updateWin = new FuncIntervalAction(() =>
            {
                // The amounts are cast to long before display, so any fraction of the win is
                // dropped in the label.
                UpdateWinText((long)winAmount, (long)oldWinAmount);
            }, true);

            return updateWin;
        }

        private AbstractIntervalAction GetCancelAction(int gemsCount)
        {
            // Runs inside the feed animation. It has the same effect as a win: queued clicks are
            // stopped, the UI is locked and the server's gem count is shown.
            FuncIntervalAction cancelAllRequestAction = new FuncIntervalAction(() =>
            {
                _cancelAllRequests = true;
                DisableCloseNavigationAndFeedButton(true);
                SetAndUpdateGemsCount(gemsCount);
            }, true);

            return cancelAllRequestAction;
        }

        private void ShowTutorial(StartGameResponse startGame)
        {
            // The tutorial arrow appears only when the server marks the tutorial active and the
            // player can afford a card; navigation stays locked until the first feed hides it.
            if (startGame.SpinResponse.IsTutorialActive && _requestHelper.IsEnoughGemsToBuyCard(_gemsCount))
            {
                DisableNavigation(true);
                _isTutorialActive = true;
                _tutorial.PostStateMachineEvent("show");
            }
        }

        private void HideTutorial()
        {
            if (_isTutorialActive)
            {
                DisableNavigation(false);
                _isTutorialActive = false;
                _tutorial.PostStateMachineEvent("hide");
            }
        }

        private void ShowOutOfGems()
        {
            // Guard so that repeated failed clicks do not send the tooltip's "show" event again.
            if (_isOutOfGemsVisible)
            {
                return;
            }

            DisableFeedButton(true);
            DisableNavigation(true);
            _isOutOfGemsVisible = true;
            _outOfGemsTooltip.PostStateMachineEvent("show");
        }

        private void HideOutOfGems()
        {
            DisableFeedButton(false);
            DisableNavigation(false);
            _isOutOfGemsVisible = false;
            _outOfGemsTooltip.PostStateMachineEvent("hide");
        }

        private void SetGemsCount(int count)
        {
            _gemsCount = count;
            // Tells other listeners the new balance, e.g. the slot-screen gem label, even when the
            // popup label below is not refreshed.
            _eventAggregator.SendMessage(new TelmeRia.Shared.Slot.SlotCommon.Slot179.Slot179Events.GemsCountChanged(count));
        }

        private bool IsLastBonus()
        {
            if (LastCollectResponse == null)
            {
                return false;
            }

            // True only when the last collect won a bonus whose id equals the configured final
            // bonus id.
            return LastCollectResponse.bonusWin && LastCollectResponse.bonusGameId == _config.MonsterBook.LastBonusGameId;
        }

        private void UpdateGemsCount()
        {
            // When the final bonus has been won, the popup's gem label is frozen while the stored
            // count and the broadcast still update.
            if (!IsLastBonus())
            {
                _gemsText.TextRenderer.Text = _gemsCount.ToCommaSeparatedString();
            }
        }

        private void SetAndUpdateGemsCount(int count)
        {
            SetGemsCount(count);
            UpdateGemsCount();
        }

        private void UpdateWinText(long winAmount, long oldWinAmount)
        {
            _winText.TextRenderer.Text = oldWinAmount.ToCommaSeparatedString();

            if (winAmount > 0)
            {
                // The digit count-up and the win box's "anim" animation run in parallel over the
                // configured counting time.
                ParallelInterval animateLabel = new ParallelInterval(
                    _winText.GetAnimateTextLabelDigitActionV3(oldWinAmount + winAmount,
                        _config.MonsterBook.WinCountingTime),
                    _winBoxHolder.GetAnimation("anim")
                );

                _actionActivatorProvider.StartAction(animateLabel);
            }
        }

        private void UpdateFeedProgress(Slot179PageInfo page)
        {
            _feedProgressBar.Numeric.Min = 0;
            _feedProgressBar.Numeric.Max = page.DragonProgressSize;
            _feedProgressBar.Numeric.Value = page.DragonProgress;
        }

        private void UpdateFeedPrice(Slot179PageInfo page)
        {
            _feedPriceText.TextRenderer.Text = page.DragonFeedPrice.ToCommaSeparatedString();
        }

        private void UpdateDragonLevel(Slot179PageInfo page)
        {
            // DragonId is zero-based, so dragon 0 shows as level "1".
            _dragonLevel.TextRenderer.Text = (page.DragonId + 1).ToString();
        }

        private void DisableClose(bool value)
        {
            _closeBtn.Disabled = value;
        }

        private void DisableNavigation(bool value)
        {
            _prevBtn.Disabled = value;
            _nextBtn.Disabled = value;
        }

        private void DisableFeedButton(bool isDisabled)
        {
            _feedButton.Disabled = isDisabled;
            _feedButton.PostStateMachineEvent(isDisabled ? "dis" : "up");
        }

        private void DisableCloseAndNavigation(bool value)
        {
            DisableClose(value);
            DisableNavigation(value);
        }

        private void DisableCloseNavigationAndFeedButton(bool value)
        {
            DisableClose(value);
            DisableNavigation(value);
            DisableFeedButton(value);
        }

        private void HideFeedButton(bool isHidden)
        {
            _feedButton.PostStateMachineEvent(isHidden ? "hide" : "up");
        }

        private void HideWinBox(bool isHidden)
        {
            _winBoxHolder.PostStateMachineEvent(isHidden ? "hide" : "show");
        }

        private void HideFeedProgressBar(bool isHide)
        {
            _feedProgressBarHolder.PostStateMachineEvent(isHide ? "hide" : "default");
        }

        private void UpdateActivePage()
        {
            // Clamps after a button click, e.g. with 3 pages an index of 3 becomes 2, and the next
            // button then turns disabled.
            if (_currentPageIndex < 0)
            {
                _currentPageIndex = 0;
            }
            else if (_currentPageIndex >= PageCount)
            {
                _currentPageIndex = PageCount - 1;
            }

            _pages.ForEach((page, index) => page.SetVisible(index == _currentPageIndex));

            bool canGoBack = _currentPageIndex > 0;
            bool canGoForward = _currentPageIndex < PageCount - 1;
            _prevBtn.PostStateMachineEvent(canGoBack ? "up" : "dis");
            _nextBtn.PostStateMachineEvent(canGoForward ? "up" : "dis");
            _prevBtn.Disabled = !canGoBack;
            _nextBtn.Disabled = !canGoForward;

            // Feed controls, progress and the win box are hidden on pages that are not active,
            // while the labels still show that page's values.
            HideFeedProgressBar(!CurrentPage.IsPageActive);
            HideFeedButton(!CurrentPage.IsPageActive);
            HideWinBox(!CurrentPage.IsPageActive);
            UpdateFeedPrice(CurrentPage);
            UpdateFeedProgress(CurrentPage);
            UpdateDragonLevel(CurrentPage);
        }

        private void ClosePopupBeforeFreeSpins()
        {
            AbstractIntervalAction animation = _startFsAnimation.GetAnimation("show");
            StartAnimationAndClosePopup(animation);
        }

        private void ClosePopupBeforeBonusGame()
        {
            // A zero-length placeholder, so a bonus closes the popup at once through the same path
            // as free spins.
            AbstractIntervalAction bigWinAnimation = new EmptyIntervalAction(0.0f);
            StartAnimationAndClosePopup(bigWinAnimation);
        }

        public override void Close()
        {
            // Stops queued clicks before the popup closes, and passes the last collect's user
            // level and status to the session.
            _cancelAllRequests = true;

            if (LastCollectResponse != null)
            {
                _gameSession.UpdateData(LastCollectResponse.userLevel, LastCollectResponse.userStatus);
            }

            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Timer and cancel flag come first, so no idle tick or queued click starts while the
            // semaphore and the animation runners are torn down.
            StopIdleTimer();
            _cancelAllRequests = true;
            _semaphore.EnterAndDispose();
            _actionLauncher.Dispose();
            _feedActionActivator.Stop();
            _actionActivatorProvider.Stop();
            _winFlyingObjectActivator.Stop();
            _feedFlyingObjectActivator.Stop();
            base.Dispose(disposing);
        }

        private void OnBackButtonClicked()
        {
            // No bounds check here: UpdateActivePage clamps the index and updates the button
            // states.
            _currentPageIndex--;
            UpdateActivePage();
        }

        private void OnNextButtonClicked()
        {
            _currentPageIndex++;
            UpdateActivePage();
        }
    }
}
