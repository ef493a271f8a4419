/*
 * Drives the album chest popup: it shows up to five cards per page, runs the walkthrough steps,
 * sets the spares and chest-source visuals, and decides what result the popup closes with.
 * OnInitialize builds two lookup tables, one from card count to layout state and one from page
 * count to bullet states, and ShowPageAsync later reads them. ShowPageAsync plays the current
 * page's outro, hands each holder to a caller-supplied parenting action, then plays the new intro
 * and restores bullets and arrows. Flags set by InitWalkthrough, SetAnotherJokerChest and
 * InitSetComplete are read later, when back navigation, the main-button handler or Close runs, so
 * they must be set before then. Scene changes go through the state helpers in the partial States
 * file.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Helpers;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.API.Model.Collectibles;
using Slots.Common.Helpers;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using XLog;

#endregion

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.ChestPopup
{
    [SceneResource("GenericAlbum/ChestPopup/scene.object", asyncStates: AsyncStates.NotInitializable)]
    public partial class GenericAlbumChestPopup : GenericAlbumChestPopupBase, IGenericAlbumChestPopup, IChestPopupWithSpares
    {
        /// <summary>
        /// Used only by Close, to log failures other than cancellation.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(GenericAlbumChestPopup));

        /// <summary>
        /// Set by InitWalkthrough and never cleared in this class; while true, OnNavigateBack
        /// declines back navigation.
        /// </summary>
        private bool _isWalkthroughActive;
        /// <summary>
        /// Read when the CheckCollection close handler runs, not when SetButtonState builds it, so
        /// it may be set after SetButtonState as long as it is set before the click.
        /// </summary>
        private bool _isAnotherJokerChest;
        /// <summary>
        /// Once true, Close rewrites every result except OpenBingoBoard to OpenItemLocation.
        /// </summary>
        private bool _isSetComplete;
        /// <summary>
        /// Mask nodes found under the popup animation node during initialize; ShowAnimationAsync
        /// calls First() on it, so at least one mask must exist by then.
        /// </summary>
        private IReadOnlyList<MaskModelNode> _itemMask;
        /// <summary>
        /// Handler chosen by SetButtonState, subscribed to the main button and also run by
        /// OnNavigateBack; it stays null until SetButtonState is called.
        /// </summary>
        private Action _closeAction;

        /// <summary>
        /// These properties expose internal scene containers and the spares text so outside code
        /// can place content or set text without reaching the fields.
        /// </summary>
        public ContainerNode PowerItemWalkthroughHolder => _walkthroughPowerItemHolder;
        public ContainerNode ButtonHolder => _normalBtnHolder;
        public ContainerNode ChestInitAnimationHolder => _potHolder;
        public ContainerNode SparesAnimationHolder => _animationHolder;
        public BitmapTextNode SparesBalanceText => _sparesTxtsparesTxt;
        public ContainerNode TitleChestHolder => _titleChestHolder;

        /// <summary>
        /// Raised through the "popupOpened" filter that OnInitialize installs on the popup
        /// animation node.
        /// </summary>
        public event Action OpenAnimationFinished;

        /// <summary>
        /// Subscriptions go straight to the right arrow's Clicked event, so this class keeps no
        /// list of handlers.
        /// </summary>
        public event Action NextClicked
        {
            add => _arrowRightContainerarrow.Clicked += value;
            remove => _arrowRightContainerarrow.Clicked -= value;
        }

        public event Action PreviousClicked
        {
            add => _arrowLeftContainerarrow.Clicked += value;
            remove => _arrowLeftContainerarrow.Clicked -= value;
        }

        /// <summary>
        /// Forwards to the swipe area widget's touch event in the same way as the arrow events.
        /// </summary>
        public event Action<WidgetNode, AbstractTouchEvent> SwipeAreaTouchEvent
        {
            add => _swipeArea.TouchEvent += value;
            remove => _swipeArea.TouchEvent -= value;
        }

        public GenericAlbumChestPopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The tables must exist before ShowPageAsync runs, because it indexes them by card
            // count.
            InitializePageStates();
            _fakeBtn.AcceptAllTouchEvent();

            // Clearing first leaves the popupOpened filter as the only one on the node, so
            // OpenAnimationFinished gets a single handler.
            _popupAnimStates.EventFilters.Clear();
            _popupAnimStates.EventFilters.Add(new EventFilterByEventName("popupOpened",
                () => { OpenAnimationFinished?.Invoke(); }));

            _itemMask = _popupAnimStates.FindByType<MaskModelNode>();
        }

        private void InitializePageStates()
        {
            // Keys 1 to 5 are cards per page. Each entry holds the count-state action, the node
            // whose intro and outro ShowPageAsync plays, and the holders that cards are parented
            // into in order; each holder list is as long as its key.
            PageStatesByCardsCount = new Dictionary<int, PageStates>
            {
                {
                    1, new PageStates(QuantityItems_1card, _animation_1,
                        new List<ContainerNode>
                        {
                            _animation_1ItemHolder1
                        })
                },
                {
                    2, new PageStates(QuantityItems_2card, _animation_2,
                        new List<ContainerNode>
                        {
                            _animation_2ItemHolder1,
                            _animation_2ItemHolder2
                        })
                },
                {
                    3, new PageStates(QuantityItems_3card, _animation_3,
                        new List<ContainerNode>
                        {
                            _animation_3ItemHolder1,
                            _animation_3ItemHolder2,
                            _animation_3ItemHolder3
                        })
                },
                {
                    4, new PageStates(QuantityItems_4card, _animation_4,
                        new List<ContainerNode>
                        {
                            _animation_4ItemHolder1,
                            _animation_4ItemHolder2,
                            _animation_4ItemHolder3,
                            _animation_4ItemHolder4
                        })
                },
                {
                    5, new PageStates(QuantityItems_5card, _animation_5,
                        new List<ContainerNode>
                        {
                            _animation_5ItemHolder1,
                            _animation_5ItemHolder2,
                            _animation_5ItemHolder3,
                            _animation_5ItemHolder4,
                            _itemHolder5
                        })
                }
            };

            // Bullet layouts exist only for 2 and 3 pages; each action list has one entry per
            // page, in page order.
            PageBulletStates = new Dictionary<int, PageBulletsStates>
            {
                {2, new PageBulletsStates(Pagination_2pages, new List<Action> {Pages2_Page1, Pages2_Page2})},
                {3, new PageBulletsStates(Pagination_3pages, new List<Action> {Pages3_Page1, Pages3_Page2, Pages3_Page3})}
            };
        }

        /// <summary>
        /// Worked example: showing page index 1 of 3 with 2 actions while 4 cards are visible plays
        /// the 4-card outro, parents both cards into the 2-card holders, sets the 2-card count
        /// state and plays its intro. It then shows bullets with both arrows active, because 1 &gt;
        /// 0 and 1 &lt; 2.
        /// </summary>
        public async Task ShowPageAsync(int pageIndex, int pagesCount,
            List<Action<ContainerNode>> setParentActions, CancellationToken token)
        {
            // A null or empty list maps to 0, and more than five has no entry, so either case
            // returns before the current page is touched.
            if (!PageStatesByCardsCount.ContainsKey(setParentActions?.Count ?? 0))
            {
                return;
            }

            // Bullets and arrows stay hidden for the whole transition and come back only after the
            // new intro.
            HidePageBullets();
            HidePageArrows();

            // While VisibleCardsCount is 0, the transition sound and the outro are both skipped.
            if (VisibleCardsCount > 0)
            {
                TransitionSound_SoundPlay();
            }

            if (PageStatesByCardsCount.ContainsKey(VisibleCardsCount))
            {
                // The old layout must finish its outro before holders are filled again, which
                // matters even when the new count uses the same layout.
                await PageStatesByCardsCount[VisibleCardsCount].CardsAnimationNode.PostStateMachineEventAsync("outro",
                    token).WithCancellation(token);
            }

            // Updated only after the outro completes, so a cancellation during the outro leaves
            // the old count recorded.
            VisibleCardsCount = setParentActions.Count;

            var currentPageState = PageStatesByCardsCount[VisibleCardsCount];
            // The entry was chosen by the action count, so both lists have the same length and the
            // break is only a bound.
            for (var index = 0; index < currentPageState.CardsHolders.Count; index++)
            {
                if (index >= setParentActions.Count)
                {
                    break;
                }

                setParentActions[index].Invoke(currentPageState.CardsHolders[index]);
            }

            currentPageState.SetCardsCountAction.Invoke();

            await currentPageState.CardsAnimationNode.PostStateMachineEventAsync("intro",
                token).WithCancellation(token);

            // Bullets are requested for any page count; arrows only when there is more than one
            // page.
            ShowPageBullets(pageIndex, pagesCount);
            if (pagesCount > 1)
            {
                ShowPageArrows(pageIndex, pagesCount);
            }
        }

        private void HidePageBullets()
        {
            Pagination_Default();
        }

        private void HidePageArrows()
        {
            ArrowLeftContainer_Hide();
            ArrowRightContainer_Hide();
        }

        private void ShowPageArrows(int pageIndex, int pagesCount)
        {
            ArrowLeftContainer_Show();
            ArrowRightContainer_Show();

            // pageIndex is zero-based: with 3 pages, index 0 leaves the left arrow inactive and
            // the right one up, and index 2 gives the reverse.
            SetPreviousStateEnabled(pageIndex > 0);
            SetNextStateEnabled(pageIndex < pagesCount - 1);
        }

        private void SetNextStateEnabled(bool isEnabled)
        {
            if (isEnabled)
            {
                ArrowRightContainerarrow_Up();
            }
            else
            {
                ArrowRightContainerarrow_Inactive();
            }
        }

        private void SetPreviousStateEnabled(bool isEnabled)
        {
            if (isEnabled)
            {
                ArrowLeftContainerarrow_Up();
            }
            else
            {
                ArrowLeftContainerarrow_Inactive();
            }
        }

        public void SetCardsCount(int value)
        {
            // Writes the plain number, without the separators that SetStarBalance adds.
            _itemsTxt.TextRenderer.Text = value.ToString();
        }

        public void SetChestTitle(string name)
        {
            _titleChestField.TextRenderer.Text = name;
        }

        public void InitWalkthrough()
        {
            _isWalkthroughActive = true;
        }

        public void SetAnotherJokerChest()
        {
            _isAnotherJokerChest = true;
        }

        public void InitSetComplete(bool isSetComplete)
        {
            // Can only switch the flag on; passing false keeps an earlier true.
            if (!isSetComplete)
            {
                return;
            }

            _isSetComplete = true;
        }

        public void SetStarBalance(int starBalance)
        {
            _sparesTxtsparesTxt.TextRenderer.Text = starBalance.ToCommaSeparatedString();
        }

        /// <summary>
        /// Call once per popup, because each call subscribes another handler to the main button
        /// without removing the earlier one.
        /// </summary>
        public void SetButtonState(ChestType chestState)
        {
            switch (chestState)
            {
                // These two cases bind the parameterless Close overload instead of building a
                // result here.
                case ChestType.StarsConvertion:
                    _closeAction = Close;
                    break;
                case ChestType.ScratchCardReward:
                    _closeAction = Close;
                    break;
                // The bingo cases also hide the close button, so only the main button or back
                // navigation runs the bingo close result.
                case ChestType.BingoBoardAvailable:
                    _closeAction = () =>
                        Close(new ChestCloseResult {CloseAction = ChestCloseAction.OpenBingoBoard});
                    DisableCloseButton();
                    break;
                case ChestType.BingoBoardPrizeUpdate:
                    _closeAction = () =>
                        Close(new ChestCloseResult {CloseAction = ChestCloseAction.UpgradeBingoBoardReward});
                    DisableCloseButton();
                    break;
                case ChestType.CheckCollection:
                    _closeAction = () =>
                        Close(new ChestCloseResult
                        {
                            CloseAction = _isAnotherJokerChest
                                ? ChestCloseAction.None
                                : ChestCloseAction.OpenItemLocation
                        });
                    break;
                // Any other chest type closes toward the item location.
                default:
                    _closeAction = () =>
                        Close(new ChestCloseResult {CloseAction = ChestCloseAction.OpenItemLocation});
                    break;
            }

            _mainBtn.Clicked += _closeAction;
        }

        public void SetChestTitleIcon(WebImageNode openedChestIcon)
        {
            _titleChestHolder.SetSingleChild(openedChestIcon);
        }

        public void SetChestSource(CollectiblesTriggerType triggerType)
        {
            // The source state and the text visibility are switched together; HideChestSource
            // undoes both.
            FromStates_FromOn();

            _chestSourceText.Visible = true;
            _chestSourceText.TextRenderer.Text = CollectiblesChestSourceIndicationHelper.GetTriggerTypeName(triggerType);
        }
        
        public void HideChestSource()
        {
            FromStates_FromOff();
            _chestSourceText.Visible = false;
        }
        
        public void ShowChestIconShine()
        {
            ShineStates_Shine2();
        }

        public void HideChestIconShine()
        {
            ShineStates_ShineOff();
        }

        public void ShowMoreItems()
        {
            MoreItems_Show();
        }

        public void SparesAnimationRight()
        {
            SparesAnimationStates_Right();
        }

        public void SparesAnimationMiddle()
        {
            SparesAnimationStates_Middle();
        }

        public void SparesAnimationPhoenix()
        {
            SparesAnimationStates_Phoenix();
        }

        public void SparesAnimationShow()
        {
            SparesStarAnimation_Show();
        }

     public void ShowCollapseChestCheckbox()
        {
            CheckboxStates_Active();
        }

        public void SetCollapseChestCheckboxState(bool state)
        {
            _popupToggle.Checked = state;
        }

        private bool CheckForCollapseOptionChecked()
        {
            // Read by Close so every result carries the checkbox choice.
            return _popupToggle.Checked;
        }

        public void DisableCloseButton()
        {
            _closeBtn.Hidden = true;
        }

        public void OpenExpandedChest()
        {
            PopupAnimStates_ShortPopups();
        }

        public Task PlayOutroAsync(CancellationToken token)
        {
            return _popupAnimStates.PostStateMachineEventAsync("outroPopups", token);
        }

        public void SetButtonFallbackState()
        {
            ButtonHolder_ErrorBtn();
        }

        public override bool OnNavigateBack()
        {
            // Declines back navigation during the walkthrough; otherwise it runs the same handler
            // as the main button and returns true, even if SetButtonState was never called and the
            // handler is null.
            if (_isWalkthroughActive)
            {
                return false;
            }

            _closeAction?.Invoke();
            return true;
        }

        public Task ShowStep2IntroAsync(CancellationToken token)
        {
            // The fake-button state is sent synchronously, before the step 2 intro is awaited.
            WalkthroughStates_FakeBtnOn();
            return WalkthroughStates_Step2Intro_Async(token);
        }

        public Task ShowStep2OutroAsync(CancellationToken token)
        {
            return WalkthroughStates_Step2Outro_Async(token);
        }

        public Task ShowStep3IntroAsync(CancellationToken token)
        {
            return WalkthroughStates_Step3Intro_Async(token);
        }

        public Task ShowStep3OutroAsync(CancellationToken token)
        {
            return WalkthroughStates_Step3Outro_Async(token);
        }

        public Task ShowStep4IntroAsync(CancellationToken token)
        {
            // Hides the normal button holder before step 4; nothing in this class shows it again.
            ButtonHolder.Visible = false;
            return WalkthroughStates_Step4Intro_Async(token);
        }

        public Task ShowStep4OutroAsync(CancellationToken token)
        {
            return WalkthroughStates_Step4Outro_Async(token);
        }

        public Task ShowAnimationAsync(int amount, CancellationToken token)
        {
            // The mask is disabled for any amount, even one outside 1 to 5 that then just returns
            // a completed task.
            _itemMask.First().MaskModel.Enable = false;

            switch (amount)
            {
                case 1:
                    return Animation1_Outro_Async(token);
                case 2:
                    return Animation2_Outro_Async(token);
                case 3:
                    // Amount 3 plays the outroWT3 event rather than the plain outro used for the
                    // other counts.
                    return Animation3_OutroWT3_Async(token);
                case 4:
                    return Animation4_Outro_Async(token);
                case 5:
                    return Animation5_Outro_Async(token);
                default:
                    return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Callers can't await this async void method, so every exception is caught here. Example:
        /// with _isSetComplete true, a None result becomes OpenItemLocation, while OpenBingoBoard
        /// is kept.
        /// </summary>
        public override async void Close(ChestCloseResult result)
        {
            try
            {
                // A null result is treated as None.
                result ??= new ChestCloseResult {CloseAction = ChestCloseAction.None};

                if (_isSetComplete && result.CloseAction != ChestCloseAction.OpenBingoBoard)
                {
                    result.CloseAction = ChestCloseAction.OpenItemLocation;
                }

                result.CollapseChestChoosed = CheckForCollapseOptionChecked();

                if (OutroAnimationFunc != null)
                {
                    // The outro is awaited before base.Close, so a cancelled or failing outro
                    // means base.Close never runs.
                    await OutroAnimationFunc();
                }

                base.Close(result);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception exception)
            {
                // Other failures are logged, and base.Close is skipped for them as well.
                Log.Error("Exception thrown while closing GenericAlbumChestPopup.", exception);
            }
        }
    }
}
