/*
 * Drives a lobby popup where the player scrolls sideways through a row of stage islands, each with
 * a tile cost and a status, and starts the centred stage with the play button. Arrow buttons and
 * swipes go through InitNextStageAsync. It takes StageTransitionLock, updates the arrows, play
 * button and cost text for the target index, slides _islandsHolder by one island width, and then
 * commits CurrentIndex. Each scene control's look is set by sending named events to its state
 * machine through the wrapper methods near the end. SetStagesConfiguration must run before
 * SetStartingPosition, navigation or UpdatePlayButtonState, because those index into the cost and
 * status lists.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Core;
using ZALVETIA.Common.Model.Utils;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.SpotTheDiff.Helpers;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Monosyne.Utils.Tweeners;
using Slots.Common;
using Slots.Common.API.Model.SpotTheDiff;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using Slots.Common.Widgets;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.SpotTheDiff
{
    /// <summary>
    /// The scene object named here supplies every node that InitializeComponents looks up by id.
    /// The class exposes holders and events, so an outside controller fills in the content and
    /// reacts to clicks.
    /// </summary>
    [SceneResource("SpotTheDiff/LobbyScreen/scene.object", AsyncStates.AsyncObject)]
    public class SpotTheDiffLobbyScreen : PopupV3Layout<Unit>, IBackgroundSound
    {
        /// <summary>
        /// Duration of one island-to-island slide, passed straight to Animator.InterpolateAsync.
        /// </summary>
        private const int TransitionAnimationMs = 800;
        private readonly Game _game;
        private SwipeNode _swipeNode;
        /// <summary>
        /// Indexed by stage position and read in parallel with _stageStatuses. It needs at least
        /// _totalStages entries, or UpdateTilesCost and UpdatePlayButtonState throw.
        /// </summary>
        private IList<int> _stageCosts;
        private IList<SpotTheDiffStageStatus> _stageStatuses;
        /// <summary>
        /// Taken from the status list's count alone, so it bounds every navigation check and
        /// SetStartingPosition.
        /// </summary>
        private int _totalStages;
        /// <summary>
        /// Last balance passed to UpdateTilesBalance. Until then it is 0, so any stage with a
        /// positive cost shows a disabled play button.
        /// </summary>
        private int _tilesCount;

        /// <summary>
        /// Raised when the lobby state machine emits "introAnimationFinished", through the event
        /// filter registered in OnInitialize.
        /// </summary>
        public event Action IntroAnimationFinished;
        /// <summary>
        /// These accessors subscribe directly to the scene button, so they only work after
        /// InitializeComponents has assigned the field.
        /// </summary>
        public event Action CloseButtonClick
        {
            add => _closeBtn.Clicked += value;
            remove => _closeBtn.Clicked -= value;
        }
        public event Action SpottersTooltipClick
        {
            add => _tilesFakeBtn.Clicked += value;
            remove => _tilesFakeBtn.Clicked -= value;
        }
        public event Action InfoButtonClick
        {
            add => _infoBtn.Clicked += value;
            remove => _infoBtn.Clicked -= value;
        }
        /// <summary>
        /// Raised after the lock is released and a slide has finished. It is not raised when the
        /// move is cancelled or fails in InitNextStageAsync.
        /// </summary>
        public event Action StageTransitionEnded;
        public event Action ScreenShown;
        public event Action OnStoreButtonClick
        {
            add => _storeBtn.Clicked += value;
            remove => _storeBtn.Clicked -= value;
        }
        /// <summary>
        /// Carries CurrentIndex at the moment the click gets the lock.
        /// </summary>
        public event Action<int> PlayButtonClick;

        public ContainerNode BackgroundHolder => _bgHolder;
        public ContainerNode LogoHolder => _logoHolder;
        public ContainerNode TilesBgHolder => _tilesBGHolder;
        public ContainerNode IconPlayHolder => _iconHolder;
        public ContainerNode ChestAnimationHolder => _chestAnimHolder;
        public LinearLayoutGroupNode StagesHolder => _islandsHolder;
        public ContainerNode TimerHolder => _timerHolder;
        /// <summary>
        /// InitNextStageAsync changes this only after the slide animation completes, while
        /// TryAdvanceToNextStageAsync increments it before animating.
        /// </summary>
        public int CurrentIndex { get; private set; }
        /// <summary>
        /// Shared by play clicks, arrow and swipe moves, and auto-advance, so these use one lock
        /// and do not animate the holder at the same time.
        /// </summary>
        public readonly LockWithCancellation StageTransitionLock = new LockWithCancellation();

        
        public SpotTheDiffLobbyScreen(ContainerNode node, Game game) : base(node)
        {
            _game = game;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The swipe area is sized to the islands row. Swipes reuse the arrow handlers, so the
            // same first and last stage bounds apply.
            _swipeNode = new SwipeNode(_game, _islandsHolder.BoundingRect.Size(), false);

            _swipeNode.SwipeNext += OnRightButtonClicked;
            _swipeNode.SwipePrevious += OnLeftButtonClicked;

            _swipeArea.AddChild(_swipeNode);
            _playBtn.Clicked += OnPlayButtonClicked;
            _leftBtn.Clicked += OnLeftButtonClicked;
            _rightBtn.Clicked += OnRightButtonClicked;

            // Clearing first leaves only these two filters to route lobby state machine events to
            // this class.
            _lobbyStates.EventFilters.Clear();
            _lobbyStates.EventFilters.Add(new EventFilterByEventName("screenShown", OnScreenShown));
            _lobbyStates.EventFilters.Add(new EventFilterByEventName("introAnimationFinished", OnIntroAnimationFinished));
        }

        private void OnScreenShown()
        {
            ScreenShown?.Invoke();
        }

        private void OnIntroAnimationFinished()
        {
            IntroAnimationFinished?.Invoke();
        }

        /// <summary>
        /// async void, so nothing awaits it. A cancelled lock acquisition drops the click silently.
        /// </summary>
        private async void OnPlayButtonClicked()
        {
            try
            {
                using (await StageTransitionLock.ExecuteWithCancellationAsync(ExecuteLockType.Replace))
                {
                    PlayButtonClick?.Invoke(CurrentIndex);
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        private async void OnRightButtonClicked()
		{
            // The last index is a hard stop. The check reads CurrentIndex, which still holds the
            // source index while a slide runs.
            if (CurrentIndex == _totalStages - 1)
                return;
            await InitNextStageAsync(CurrentIndex + 1, SpotTheDiffLobbyNavigationDirection.Right);
		}

		private async void OnLeftButtonClicked()
		{
            // Index 0 is a hard stop for moving left.
            if (CurrentIndex == 0)
                return;
            await InitNextStageAsync(CurrentIndex - 1, SpotTheDiffLobbyNavigationDirection.Left);
		}

        public void SetStagesConfiguration(IList<int> costs, IList<SpotTheDiffStageStatus> statuses)
        {
            _stageCosts = costs;
            _stageStatuses = statuses;
            // Only the status count sets the stage total. The cost list is trusted to match it.
            _totalStages = statuses.Count;
        }

        public void SetStartingPosition(int index)
        {
            // An out-of-range index leaves CurrentIndex and the holder position unchanged, but
            // still shows stage 0's button states and cost.
            if (index < 0 || index > _totalStages - 1)
            {
                UpdateCurrentStates(0);
                return;
            }
            CurrentIndex = index;
            // Measured after CurrentIndex is set, so the width comes from the target island and is
            // applied as if all islands were equal. Example: index 2 with a 400 step moves
            // PositionX down by 800.
            var widthForOneIsland = GetCurrentStageWidth();
            _islandsHolder.TransformModel.PositionX -= widthForOneIsland * index;
            UpdateCurrentStates(CurrentIndex);
        }

        public void ShowLobbyScreen()
        {
            LobbyStates_Intro();
        }

        /// <summary>
        /// Button states switch to the target before the slide, so they match where the row is
        /// heading. CurrentIndex is committed last, so a cancelled slide leaves it at the old
        /// value.
        /// </summary>
        private async Task InitNextStageAsync(int newIndex, SpotTheDiffLobbyNavigationDirection direction)
        {
            try
            {
                using (await StageTransitionLock.ExecuteWithCancellationAsync(ExecuteLockType.Replace))
                {
                    UpdateCurrentStates(newIndex);
                    await RunTransitionAnimationsAsync(direction);
                    CurrentIndex = newIndex;
                }

                StageTransitionEnded?.Invoke();
            }
            catch (OperationCanceledException)
            {

            }
            catch (Exception e)
            {
                // Other exceptions are logged and swallowed here, because the callers are async
                // void handlers that cannot observe them.
                Logger.Error("An error occurred on lobby screen navigation", e);
            }
        }

        /// <summary>
        /// Any open chest tooltip is fast-closed first. The step width comes from the island at
        /// CurrentIndex plus the layout spacing.
        /// </summary>
        private async Task RunTransitionAnimationsAsync(SpotTheDiffLobbyNavigationDirection direction)
        {
            TryHideRewardTooltip();
            var widthForOneIsland = GetCurrentStageWidth();
            using(var animator = new Animator(Game.FramePulse))
            {
                // Left maps to -1, so PositionX grows and the previous island comes into view.
                // Right maps to +1. Example: from -800 with a 400 step, Right ends at -1200.
                int boolConverter = direction == SpotTheDiffLobbyNavigationDirection.Left ? -1 : 1;
                TransitionSound_On();

                // Interpolates from the current X, not from a snapped slot, so the target is
                // relative to wherever the row sits when the slide starts. Elastic ease-out can
                // overshoot before it settles.
                await animator.InterpolateAsync(TransitionAnimationMs, _islandsHolder.TransformModel.PositionX, _islandsHolder.TransformModel.PositionX - widthForOneIsland * boolConverter,
                    x => _islandsHolder.TransformModel.PositionX = x, MathHelper.LinearInterpolation, f => Elastic.EaseOut(f));
            }
        }

        private void TryHideRewardTooltip()
        {
            // Visible means the chest tooltip is in Show or Inert, as RewardTooltipIsShown
            // defines.
            if (RewardTooltipIsShown())
                TooltipChestStates_FastClose();
        }

        /// <summary>
        /// Returns false and marks the play button completed when already on the last stage.
        /// Otherwise it dims the current island, makes the next one available and slides right.
        /// </summary>
        public async Task<bool> TryAdvanceToNextStageAsync()
        {
            if (CurrentIndex == _totalStages - 1)
            {
                PlayBtn_Completed();
                return false;
            }

            // Dimming happens before the lock is taken, so it applies even if the lock acquisition
            // later throws.
            GetStageUiControlAtIndex(CurrentIndex).SetDimmedState();

            // OperationCanceledException is not caught here and reaches the awaiting caller.
            using (await StageTransitionLock.ExecuteWithCancellationAsync(ExecuteLockType.Replace))
            {
                // Unlike InitNextStageAsync, the index moves before the animation, so
                // GetCurrentStageWidth measures the new island.
                CurrentIndex++;
                GetStageUiControlAtIndex(CurrentIndex).SetAvailableState();

                UpdateCurrentStates(CurrentIndex);
                await RunTransitionAnimationsAsync(SpotTheDiffLobbyNavigationDirection.Right);
            }

            StageTransitionEnded?.Invoke();

            return true;
        }

        public void ShowStoreButton(bool shouldDisplayButton)
        {
            if (shouldDisplayButton)
            {
                StoreStates_ShowStore();
                return;
            }
            StoreStates_Empty();
            
        }

        /// <summary>
        /// All three lookups index the configured lists with the given index, so it must be within
        /// range.
        /// </summary>
        private void UpdateCurrentStates(int index)
        {
            UpdateNavigationButtonsStates(index);
            UpdatePlayButtonState(index);
            UpdateTilesCost(index);
        }

        public SpotTheDiffStageUiControl GetStageUiControlAtIndex(int index)
        {
            // The node tree is searched on every call. Index order follows what FindByType
            // returns, and an out-of-range index throws.
            var list = _islandsHolder.FindByType<SpotTheDiffStageUiControl>();
            return list[index];
        }

        public IReadOnlyList<SpotTheDiffStageUiControl> GetAllStageUiControls()
        {
            return _islandsHolder.FindByType<SpotTheDiffStageUiControl>();
        }

        private int GetCurrentStageWidth()
        {
            // Reads the layout element at CurrentIndex. One step is its minimum width plus
            // horizontal spacing, for example 360 + 40 = 400.
            _islandsHolder.LinearLayoutGroup.LayoutElements[CurrentIndex].GetElementInfo(out var info);
            return info.Width.MinimumSize + _islandsHolder.LinearLayoutGroup.HorizontalSpacing;
        }

        private void UpdateNavigationButtonsStates(int index)
        {
            // The left and right arrows are decided separately. With a single stage both end up
            // Empty. With zero stages the right arrow is left untouched.
            if (index == 0)
                LeftBtn_Empty();
            else if(index > 0)
                LeftBtn_Up();

            if(index == _totalStages - 1)
                RightBtn_Empty();
            else if(index < _totalStages - 1)
                RightBtn_Up();
        }

        /// <summary>
        /// Sets the text, then the maxed-out visual, then re-checks whether the play button can
        /// change at the new balance.
        /// </summary>
        public void UpdateTilesBalance(int tilesCount, bool isMaxedOut = false)
        {
            _tilesAmount.TextRenderer.Text = tilesCount.ToString();
            _tilesCount = tilesCount;

            if (isMaxedOut)
                MaxedOutStates_On();
            else
                MaxedOutStates_Off();

            ChangePlayButtonStateOnTilesUpdate();
        }

        public void ShowSpottersTooltipDynamic(int amount)
        {
            // Sets the count before the intro event so the tooltip shows the new number as it
            // appears.
            _amountTilesTxt.TextRenderer.Text = amount.ToString();
            TooltipTilesStates_IntroTooltip();
        }

        public void HideSpottersTooltip()
        {
            TooltipTilesStates_OutroTooltip();
        }

        public void DisableOverlay()
        {
            OverlayerStates_Disable();
        }

        /// <summary>
        /// The null and empty guards let balance updates arrive before SetStagesConfiguration. Only
        /// Available stages are touched, and only Dis to Up or Up to Dis transitions happen, so a
        /// Completed button is left alone.
        /// </summary>
        private void ChangePlayButtonStateOnTilesUpdate()
        {
            if (_stageCosts.IsNullOrEmpty() || _stageStatuses.IsNullOrEmpty() || _stageStatuses[CurrentIndex] != SpotTheDiffStageStatus.Available)
                return;

            // Example: cost 5, the balance rises from 3 to 6 while the button is Dis, so it
            // switches to Up.
            if (_tilesCount >= _stageCosts[CurrentIndex] && _playBtn.IsInState(States.Dis))
            {
                PlayBtn_Up();
                return;
            }
            if (_tilesCount < _stageCosts[CurrentIndex] && _playBtn.IsInState(States.Up))
            {
                PlayBtn_Dis();
            }
        }

        private void UpdateTilesCost(int index)
        {
            // Shows the cost of the given stage, which may be the slide target rather than
            // CurrentIndex.
            _amount.TextRenderer.Text = _stageCosts[index].ToString();
        }

        /// <summary>
        /// Precedence is Completed first, then Locked or short on tiles gives Dis, otherwise Up.
        /// Example: Available, cost 5, balance 3 gives Dis.
        /// </summary>
        private void UpdatePlayButtonState(int index)
        {
            if (_stageStatuses[index] == SpotTheDiffStageStatus.Completed)
            {
                PlayBtn_Completed();
                return;
            }

            if(_stageStatuses[index] == SpotTheDiffStageStatus.Locked || _tilesCount < _stageCosts[index])
            {
                PlayBtn_Dis();
                return;
            }

            PlayBtn_Up();
        }

        public bool RewardTooltipIsShown()
        {
            // Inert counts as shown, so a tooltip in either state is fast-closed before a slide.
            return _tooltipChestStates.IsInState(States.Inert) ||
                _tooltipChestStates.IsInState(States.Show);
        }

        public void HideRewardTooltip()
        {
            TooltipChestStates_Hide();
        }

        public void ShowRewardTooltip(IList<LayoutElementUiControlBase> rewardList)
        {
            // A null or empty list returns early, leaving the previous prize line and tooltip
            // state as they were.
            if (rewardList.IsNullOrEmpty())
            {
                return;
            }

            // The line is cleared first so repeated calls replace the rewards rather than adding
            // to them.
            _prizeLine.RemoveAllChildren();

            foreach (LayoutElementUiControlBase item in rewardList)
            {
                _prizeLine.AddLayoutElementAsChild(item);
            }

            TooltipChestStates_Show();
        }

        public void PlayMusic()
        {
            MainSound_On();
        }

        public void StopMusic()
        {
            MainSound_Off();
        }

        public void HideScreenOverlay()
        {
            OverlayerStates_Disable();
        }

        public Task CloseAsync(CancellationToken token)
        {
            // Unlike the fire-and-forget wrappers below, this posts Outro and returns a task the
            // caller can await or cancel with the token.
            return _lobbyStates.PostStateMachineEventAsync(States.Outro, token);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The lock is disposed before the handlers are detached. Base disposal runs last.
                StageTransitionLock.Dispose();
                
                _swipeNode.SwipeNext -= OnRightButtonClicked;
                _swipeNode.SwipePrevious -= OnLeftButtonClicked;
                _playBtn.Clicked -= OnPlayButtonClicked;
                _leftBtn.Clicked -= OnLeftButtonClicked;
            }
            base.Dispose(disposing);
        }

        #region States

        /// <summary>
        /// Event names sent to scene state machines. The strings must match the transitions defined
        /// in the scene resource, and one name such as Up is shared by several controls.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Ftue = "ftue";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Up = "up";
            public const string Dis = "dis";
            public const string Empty = "empty";
            public const string White = "white";
            public const string Red = "red";
            public const string ShowStore = "showStore";
            public const string Off = "off";
            public const string On = "on";
            public const string IntroTooltip = "introTooltip";
            public const string StaticTooltip = "staticTooltip";
            public const string OutroTooltip = "outroTooltip";
            public const string Show = "show";
            public const string Inert = "inert";
            public const string Hide = "hide";
            public const string FastClose = "fastClose";
            public const string Completed = "completed";
            public const string Enable = "enable";
            public const string Disable = "disable";
        }

        // ##### CONTROL: lobbyStates #####

        public void LobbyStates_Default()
        {
            // Each wrapper sends one named event to one control's state machine. Whether the state
            // actually changes depends on the transitions defined in the scene.
            _lobbyStates.StateMachine.SendEvent(States.Default);
        }

        public void LobbyStates_Ftue()
        {
            _lobbyStates.StateMachine.SendEvent(States.Ftue);
        }

        public void LobbyStates_Intro()
        {
            // ShowLobbyScreen starts the lobby here, and the scene later emits "screenShown" and
            // "introAnimationFinished" back through the filters.
            _lobbyStates.StateMachine.SendEvent(States.Intro);
        }

        public void LobbyStates_Static()
        {
            _lobbyStates.StateMachine.SendEvent(States.Static);
        }

        public void LobbyStates_Outro()
        {
            _lobbyStates.StateMachine.SendEvent(States.Outro);
        }

        // ##### CONTROL: leftBtn #####

        public void LeftBtn_Up()
        {
            // Sent by UpdateNavigationButtonsStates whenever a previous stage exists.
            _leftBtn.StateMachine.SendEvent(States.Up);
        }

        public void LeftBtn_Dis()
        {
            _leftBtn.StateMachine.SendEvent(States.Dis);
        }

        public void LeftBtn_Empty()
        {
            // Used at index 0 instead of Dis, so the first stage shows an Empty left arrow.
            _leftBtn.StateMachine.SendEvent(States.Empty);
        }

        // ##### CONTROL: rightBtn #####

        public void RightBtn_Up()
        {
            _rightBtn.StateMachine.SendEvent(States.Up);
        }

        public void RightBtn_Dis()
        {
            _rightBtn.StateMachine.SendEvent(States.Dis);
        }

        public void RightBtn_Empty()
        {
            // Used at the last index, the same way as the left arrow at index 0.
            _rightBtn.StateMachine.SendEvent(States.Empty);
        }

        // ##### CONTROL: closeBtn #####

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        // ##### CONTROL: infoBtn #####

        public void InfoBtn_Up()
        {
            _infoBtn.StateMachine.SendEvent(States.Up);
        }

        // ##### CONTROL: tilesAmountStates #####

        public void TilesAmountStates_White()
        {
            _tilesAmountStates.StateMachine.SendEvent(States.White);
        }

        public void TilesAmountStates_Red()
        {
            _tilesAmountStates.StateMachine.SendEvent(States.Red);
        }

        // ##### CONTROL: tilesFakeBtn #####

        public void TilesFakeBtn_Up()
        {
            _tilesFakeBtn.StateMachine.SendEvent(States.Up);
        }

        // ##### CONTROL: storeStates #####

        public void StoreStates_Empty()
        {
            _storeStates.StateMachine.SendEvent(States.Empty);
        }

        public void StoreStates_ShowStore()
        {
            // ShowStoreButton picks this or Empty, so the store visual is always set to one of the
            // two.
            _storeStates.StateMachine.SendEvent(States.ShowStore);
        }

        // ##### CONTROL: storeBtn #####

        public void StoreBtn_Up()
        {
            _storeBtn.StateMachine.SendEvent(States.Up);
        }

        // ##### CONTROL: maxedOutStates #####

        public void MaxedOutStates_Off()
        {
            // UpdateTilesBalance sends On or Off on every balance change, whether or not the flag
            // changed.
            _maxedOutStates.StateMachine.SendEvent(States.Off);
        }

        public void MaxedOutStates_On()
        {
            _maxedOutStates.StateMachine.SendEvent(States.On);
        }

        // ##### CONTROL: tooltipTilesStates #####

        public void TooltipTilesStates_Default()
        {
            _tooltipTilesStates.StateMachine.SendEvent(States.Default);
        }

        public void TooltipTilesStates_IntroTooltip()
        {
            // Started by ShowSpottersTooltipDynamic after it sets the amount text.
            _tooltipTilesStates.StateMachine.SendEvent(States.IntroTooltip);
        }

        public void TooltipTilesStates_StaticTooltip()
        {
            _tooltipTilesStates.StateMachine.SendEvent(States.StaticTooltip);
        }

        public void TooltipTilesStates_OutroTooltip()
        {
            _tooltipTilesStates.StateMachine.SendEvent(States.OutroTooltip);
        }

        // ##### CONTROL: tooltipChestStates #####

        public void TooltipChestStates_Default()
        {
            _tooltipChestStates.StateMachine.SendEvent(States.Default);
        }

        public void TooltipChestStates_Show()
        {
            _tooltipChestStates.StateMachine.SendEvent(States.Show);
        }

        public void TooltipChestStates_Inert()
        {
            _tooltipChestStates.StateMachine.SendEvent(States.Inert);
        }

        public void TooltipChestStates_Hide()
        {
            _tooltipChestStates.StateMachine.SendEvent(States.Hide);
        }

        public void TooltipChestStates_FastClose()
        {
            // Used before every slide, so the chest tooltip does not stay over a moving island.
            _tooltipChestStates.StateMachine.SendEvent(States.FastClose);
        }

        // ##### CONTROL: playBtn #####

        public void PlayBtn_Up()
        {
            _playBtn.StateMachine.SendEvent(States.Up);
        }

        public void PlayBtn_Dis()
        {
            // ChangePlayButtonStateOnTilesUpdate checks for this state with IsInState, so only a
            // button that shows Dis can be enabled by a balance change.
            _playBtn.StateMachine.SendEvent(States.Dis);
        }

        public void PlayBtn_Completed()
        {
            // Sent both for a completed stage and when auto-advance reaches the last stage.
            _playBtn.StateMachine.SendEvent(States.Completed);
        }

        // ##### CONTROL: overlayerStates #####

        public void OverlayerStates_Enable()
        {
            _overlayerStates.StateMachine.SendEvent(States.Enable);
        }

        public void OverlayerStates_Disable()
        {
            // DisableOverlay and HideScreenOverlay both send this same event.
            _overlayerStates.StateMachine.SendEvent(States.Disable);
        }

        // ##### CONTROL: overlayerBtnFake #####

        public void OverlayerBtnFake_Up()
        {
            _overlayerBtnFake.StateMachine.SendEvent(States.Up);
        }

        // ##### CONTROL: mainSound #####

        public void MainSound_On()
        {
            // PlayMusic and StopMusic forward here.
            _mainSound.StateMachine.SendEvent(States.On);
        }

        public void MainSound_Off()
        {
            _mainSound.StateMachine.SendEvent(States.Off);
        }

        // ##### CONTROL: transitionSound #####

        public void TransitionSound_Off()
        {
            _transitionSound.StateMachine.SendEvent(States.Off);
        }

        public void TransitionSound_On()
        {
            // Sent at the start of each slide animation. Nothing in this class sends Off.
            _transitionSound.StateMachine.SendEvent(States.On);
        }

        #endregion

        #region Components

        /// <summary>
        /// Children are looked up inside their parent nodes, so each parent must be assigned before
        /// its children. The base call comes after all lookups.
        /// </summary>
        protected override void InitializeComponents()
        {
            _lobbyStates = _sceneObject.FindById<ControlNode>("lobbyStates");
            _bgHolder = _lobbyStates.FindById<RenderStatesNode>("bgHolder");
            _swipeArea = _lobbyStates.FindById<RenderStatesNode>("swipeArea");
            _leftBtn = _lobbyStates.FindById<ButtonNode>("leftBtn");
            _rightBtn = _lobbyStates.FindById<ButtonNode>("rightBtn");
            _closeBtn = _lobbyStates.FindById<ButtonNode>("closeBtn");
            _infoBtn = _lobbyStates.FindById<ButtonNode>("infoBtn");
            _logoHolder = _lobbyStates.FindById<RenderStatesNode>("logoHolder");
            _timerHolder = _lobbyStates.FindById<RenderStatesNode>("timerHolder");
            _tilesBGHolder = _lobbyStates.FindById<ContainerNode>("tilesBGHolder");
            _tilesAmountStates = _lobbyStates.FindById<ControlNode>("tilesAmountStates");
            _tilesFakeBtn = _lobbyStates.FindById<ButtonNode>("tilesFakeBtn");
            _storeStates = _lobbyStates.FindById<ControlNode>("storeStates");
            _maxedOutStates = _lobbyStates.FindById<ControlNode>("maxedOutStates");
            _tooltipTilesStates = _lobbyStates.FindById<ControlNode>("tooltipTilesStates");
            _tooltipChestStates = _lobbyStates.FindById<ControlNode>("tooltipChestStates");
            _playBtn = _lobbyStates.FindById<ButtonNode>("playBtn");
            _chestAnimHolder = _lobbyStates.FindById<RenderStatesNode>("chestAnimHolder");
            _overlayerStates = _lobbyStates.FindById<ControlNode>("overlayerStates");
            _mainSound = _lobbyStates.FindById<ControlNode>("mainSound");
            _transitionSound = _lobbyStates.FindById<ControlNode>("transitionSound");
            // Found under the swipe area, not under the lobby node, so the swipe node and the
            // islands share one parent.
            _islandsHolder = _swipeArea.FindById<LinearLayoutGroupNode>("islandsHolder");
            _tilesAmount = _tilesAmountStates.FindById<BitmapTextNode>("tilesAmount");
            _storeBtn = _storeStates.FindById<ButtonNode>("storeBtn");
            _amountTilesTxt = _tooltipTilesStates.FindById<BitmapTextNode>("amountTilesTxt");
            _prizeLine = _tooltipChestStates.FindById<LinearLayoutGroupNode>("prizeLine");
            _textContainer = _playBtn.FindById<LinearLayoutGroupNode>("textContainer");
            _overlayerBtnFake = _overlayerStates.FindById<ButtonNode>("overlayerBtnFake");
            // Cost text and icon holder sit inside the play button's text container, so the cost
            // is drawn on the button.
            _amount = _textContainer.FindById<BitmapTextNode>("amount");
            _iconHolder = _textContainer.FindById<ContainerNode>("iconHolder");
            base.InitializeComponents();
        }

        /// <summary>
        /// All of these are assigned in InitializeComponents and stay null before it runs.
        /// </summary>
        protected ControlNode _lobbyStates;
        protected RenderStatesNode _bgHolder;
        protected RenderStatesNode _swipeArea;
        protected ButtonNode _leftBtn;
        protected ButtonNode _rightBtn;
        protected ButtonNode _closeBtn;
        protected ButtonNode _infoBtn;
        protected RenderStatesNode _logoHolder;
        protected RenderStatesNode _timerHolder;
        protected ContainerNode _tilesBGHolder;
        protected ControlNode _tilesAmountStates;
        protected ButtonNode _tilesFakeBtn;
        protected ControlNode _storeStates;
        protected ControlNode _maxedOutStates;
        protected ControlNode _tooltipTilesStates;
        protected ControlNode _tooltipChestStates;
        protected ButtonNode _playBtn;
        protected RenderStatesNode _chestAnimHolder;
        protected ControlNode _overlayerStates;
        protected ControlNode _mainSound;
        protected ControlNode _transitionSound;
        protected LinearLayoutGroupNode _islandsHolder;
        protected BitmapTextNode _tilesAmount;
        protected ButtonNode _storeBtn;
        protected BitmapTextNode _amountTilesTxt;
        protected LinearLayoutGroupNode _prizeLine;
        protected LinearLayoutGroupNode _textContainer;
        protected ButtonNode _overlayerBtnFake;
        protected BitmapTextNode _amount;
        protected ContainerNode _iconHolder;
        /// <summary>
        /// Used only to log unexpected navigation failures in InitNextStageAsync.
        /// </summary>
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(SpotTheDiffLobbyScreen));

        #endregion
    }
}
