/*
 * Wraps the palace screen's scene as a popup layout. InitializeComponents finds its nodes by id
 * once, and typed holder properties then hand those nodes to other code to fill. Most behaviour
 * sends named events to the state machines attached to these nodes. The plain trigger methods call
 * SendEvent and return at once, while the async methods post an event and return its task, and
 * often skip the post when the node is already in the target state. A frame callback registered in
 * OnInitialize updates a two-layer cloud parallax until Dispose removes it. The close button's
 * disabled flag and its state decide together whether back navigation reaches the base popup.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Widgets;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel;
using ZALVETIA.Common.UI.UserInterface.Palace.Walkthrough;

namespace ZALVETIA.Common.UI.UserInterface.Palace
{
    /// <summary>
    /// The scene object comes from this resource path, and every node used below is looked up in it
    /// by the ids written in InitializeComponents.
    /// </summary>
    [SceneResource("Palace/UiComponents/sceneMain.object", AsyncStates.Fetch)]
    public class PalaceMainSceneUiControl : PopupV3Layout<Unit>, IPalaceMainSceneUiControl, IDimableWalkthroughComponent, IPalaceMasksBalanceUpdater, IPalaceRooftopNavigationCoutdown
    {
        /// <summary>
        /// These are the event and state names used by the scene's state machines. The methods
        /// below pass the same strings as literals, so renaming a state means changing the literal
        /// in each method as well as the scene data.
        /// </summary>
        public static class States
        {
            public const string Palace = "palace";
            public const string Rooftop = "rooftop";
            public const string Hide = "hide";
            public const string Show = "show";
            public const string Default = "default";
            public const string HideContainerBotomPanelDimmed = "hideContainerBotomPanelDimmed";
            public const string HideContainerTopPanelDimmed = "hideContainerTopPanelDimmed";
            public const string On = "on";
            public const string Off = "off";
            public const string Dimmed = "dimmed";
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string Up = "up";
            public const string Dis = "dis";
            public const string Completed = "completed";
            public const string Animated = "animated";
            public const string HideDailyDashPromoHolder = "hideDailyDashPromoHolder";
            public const string HidePalaceMenuHolder = "hidePalaceMenuHolder";
            public const string PalaceHeader = "palaceHeader";
            public const string RooftopHeader = "rooftopHeader";
            public const string ShowTooltip = "showTooltip";
            public const string HideTooltip = "hideTooltip";
            public const string Disable = "disable";
            public const string PalaceX = "palaceX";
            public const string RooftopX = "rooftopX";
            public const string HideQuestIndicator = "hideQuestIndicator";
            public const string IntroQuestIndicator = "introQuestIndicator";
            public const string StaticQuestIndicator = "staticQuestIndicator";
            public const string OutroQuestIndicator = "outroQuestIndicator";
            public const string ShowClouds = "showClouds";
            public const string HideClouds = "hideClouds";
            public const string ShowRooftopClouds = "showRooftopClouds";
            public const string HideRooftopClouds = "hideRooftopClouds";
        }

        /// <summary>
        /// Created in OnInitialize, so it is null before that runs; Dispose uses a null-conditional
        /// call for that case, and ParallaxBindingNode is only usable after it.
        /// </summary>
        private ParallaxWidget _parallaxWidget;

        /// <summary>
        /// Backing value for MasksBalance; it starts at zero, but the on-screen text is only
        /// written when the setter runs.
        /// </summary>
        private long _masksBalance = 0L;

        /// <summary>
        /// Each node field below is assigned in InitializeComponents; many are looked up inside a
        /// parent node found earlier rather than in the whole scene.
        /// </summary>
        protected ControlNode _tileAnimator;
        protected LinearLayoutGroupNode _buildingHolder;
        protected ControlNode _rooftopStates;
        protected ControlNode _touchInputScrollNodeHolder;
        protected ControlNode _containerBotomPanelDimmedStates;
        protected ControlNode _containerTopPanelDimmedStates;
        protected ControlNode _arrowsHolder;
        protected ControlNode _palaceDimmed;
        protected ContainerNode _sideBarButtonHolder;
        protected ControlNode _elevatorBtnDim;
        protected ControlNode _sideBarHolder;
        protected ContainerNode _timeBonusPanelHolder;
        protected ControlNode _dailyDashPromoHolderStates;
        protected ControlNode _touchHookHolder;
        protected ControlNode _palaceMenuHolderStates;
        protected ControlNode _palaceUiHeaderStates;
        protected ControlNode _sceneBonusRoundPanelHolder;
        protected ControlNode _palaceIconPlaceHolderDim;
        protected ControlNode _xBtnDim;
        protected ControlNode _questIndicatorStates;
        protected ControlNode _cloudsAnimation;
        protected ControlNode _walkthroughHolder;
        protected ControlNode _coinsAnimationHolder;
        protected ControlNode _challenges2;
        protected ControlNode _backgroundHolder;
        protected ControlNode _backHolder;
        protected ControlNode _frontHolder;
        protected ControlNode _middleHolder0;
        protected ControlNode _middleHolder1;
        protected ControlNode _skyBackground;
        protected ControlNode _elevatorStates;
        protected ContainerNode _dailyDashPromoHolder;
        protected ContainerNode _palaceMenuHolder;
        protected ContainerNode _starsBalanceBarHolder;
        protected ContainerNode _leavesProgressBarHolder;
        protected ContainerNode _chapterProgressBarHolder;
        protected ControlNode _laserShowStates;
        protected ContainerNode _masksBalanceBarHolder;
        protected ContainerNode _rooftopCounterHolder;
        protected ContainerNode _rooftopProgressBarHolder;
        protected RenderStatesNode _palaceIconPlaceHolder;
        protected ControlNode _xBtnState;
        protected LinearLayoutGroupNode _questsIndicatorsHolder;
        protected LinearLayoutGroupNode _challenges2Holder;
        protected ButtonNode _elevatorBtn;
        protected ButtonNode _xBtn;
        protected ButtonNode _btnMissOut;
        protected ButtonNode _buildAll;
        protected ControlNode _elevatorInnerStates;
        protected ControlNode _closeUiBtnStates;
        protected BitmapTextNode _rooftopCountdownField2;
        protected BitmapTextNode _rooftopCountdownField1;
        protected ControlNode _masksBalanceStates;
        protected BitmapTextNode _masksAmmountTxt;

        /// <summary>
        /// True when the close button is either in its "disable" state or has its Disabled flag
        /// set. DisableCloseButton(true) sets only the flag, so both checks are needed to catch
        /// that silent block.
        /// </summary>
        private bool _isCloseButtonBlocked => _xBtn.IsInState("disable") || _xBtn.Disabled;

        /// <summary>
        /// Holders that other code adds content into. Several public names differ from the scene
        /// ids: RegularItemsPanelHolder returns the side bar holder, GetGoldiesHolder the daily
        /// dash promo holder, and NavigationButtonsHolder the arrows holder.
        /// </summary>
        public ContainerNode BackgroundHolder => _backgroundHolder;
        public ContainerNode FrontBackgroundHolder => _frontHolder;
        public ContainerNode SmallCloudsHolder => _middleHolder0;
        public ContainerNode BigCloudsHolder => _middleHolder1;
        public LinearLayoutGroupNode BuildingHolder => _buildingHolder;
        public ContainerNode RegularItemsPanelHolder => _sideBarHolder;
        public ContainerNode ChapterProgressBarHolder => _chapterProgressBarHolder;
        public ContainerNode RooftopProgressBarHolder => _rooftopProgressBarHolder;
        public ContainerNode LeavesProgressBarHolder => _leavesProgressBarHolder;
        public ContainerNode StarsBalanceHolder => _starsBalanceBarHolder;
        public ControlNode TouchHookHolder => _touchHookHolder;
        public ContainerNode TimeBonusHolder => _timeBonusPanelHolder;
        public ControlNode CoinsAnimationHolder => _coinsAnimationHolder;
        public ContainerNode BonusRoundItemsHolder => _sceneBonusRoundPanelHolder;
        public ControlNode NavigationButtonsHolder => _arrowsHolder;
        public ContainerNode TouchInputScrollNodeHolder => _touchInputScrollNodeHolder;
        public ContainerNode WalkthroughHolder => _walkthroughHolder;
        public ContainerNode BuildButtonHolder => _sideBarButtonHolder;
        public ContainerNode GetGoldiesHolder => _dailyDashPromoHolder;
        public ContainerNode MenuHolder => _palaceMenuHolder;
        public LinearLayoutGroupNode QuestsIndicatorsHolder => _questsIndicatorsHolder;
        public ContainerNode MasksBalanceHolder => _masksBalanceBarHolder;
        public ContainerNode RooftopCountdownHolder => _rooftopCounterHolder;
        public ButtonNode CloseBtn => _xBtn;
        public ButtonNode MissOutBtn => _btnMissOut;
        public ButtonNode BuildAllBtn => _buildAll;
        public ButtonNode RooftopNavigationBtn => _elevatorBtn;
        /// <summary>
        /// Reads and writes go straight to the parallax widget, so this throws if used before
        /// OnInitialize has created it.
        /// </summary>
        public ContainerNode ParallaxBindingNode
        {
            get => _parallaxWidget.BindingNode;
            set => _parallaxWidget.BindingNode = value;
        }

        /// <summary>
        /// The setter stores the value and rewrites the masks text through ToCommaSeparatedString
        /// in the same step; the getter returns the stored number and never reads the text back.
        /// </summary>
        public long MasksBalance
        {
            get => _masksBalance;
            set
            {
                _masksBalance = value;
                _masksAmmountTxt.TextRenderer.Text = value.ToCommaSeparatedString();
            }
        }

        /// <summary>
        /// Write-only; sets the first countdown text node inside the elevator button, which
        /// OnInitialize seeds with "0m" and CountdownSecondField with "0s".
        /// </summary>
        public string CountdownFirstField
        {
            set => _rooftopCountdownField1.TextRenderer.Text = value;
        }

        public string CountdownSecondField
        {
            set => _rooftopCountdownField2.TextRenderer.Text = value;
        }

        /// <summary>
        /// Returns the enter action of the masks balance machine's "animated" state, giving callers
        /// the action that plays on entering that state without sending any event.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction MasksBalanceUpdateAnimation => _masksBalanceStates.StateMachine.FindStateById("animated").EnterAction;

        /// <summary>
        /// Subscriptions are forwarded to the elevator button's Clicked event, so handlers live on
        /// the button; removing one needs the same delegate instance that was added.
        /// </summary>
        public event Action NavigationClicked
        {
            add => _elevatorBtn.Clicked += value;
            remove => _elevatorBtn.Clicked -= value;
        }

        /// <summary>
        /// Reads the state of xBtnState, the node that holds the close, miss-out and build-all
        /// buttons, so this tracks ShowBuildAllTooltip and TryHideBuildAllTooltip.
        /// </summary>
        public bool BuildAllTooltipShown => _xBtnState.IsInState("showTooltip");

        public LinearLayoutGroupNode Challenges2Holder => _challenges2Holder;

        /// <summary>
        /// True only while the rooftop machine's active state id is exactly "show", which
        /// RooftopStates_Show and SetRooftopDecorationsVisibility(true) send.
        /// </summary>
        public bool IsRooftopVisible => _rooftopStates.GetActiveStateId() == "show";

        public PalaceMainSceneUiControl(ContainerNode node) : base(node) { }

        /// <summary>
        /// Clears the flag and then sends "up" to move the button out of "disable". Both steps are
        /// needed before _isCloseButtonBlocked turns false and back navigation reaches the base
        /// again.
        /// </summary>
        public void EnableCloseButton()
        {
            _xBtn.Disabled = false;
            XBtn_Up();
        }

        /// <summary>
        /// A silent block sets only the Disabled flag and leaves the button's look unchanged.
        /// Otherwise the "disable" event is sent as well. Either way _isCloseButtonBlocked becomes
        /// true.
        /// </summary>
        public void DisableCloseButton(bool isSilentBlock)
        {
            if (isSilentBlock)
            {
                _xBtn.Disabled = true;
            }
            else
            {
                _xBtn.Disabled = true;
                XBtn_Disable();
            }
        }

        /// <summary>
        /// Re-enables the button only from the "up" or "completed" state. After
        /// SetRooftopNavigationState(Closed) the button sits in "dis", so this call leaves Disabled
        /// true.
        /// </summary>
        public void EnableRooftopNavigationButton()
        {
            if (_elevatorBtn.IsInState("up") || _elevatorBtn.IsInState("completed"))
            {
                _elevatorBtn.Disabled = false;
            }
        }

        public void DisableRooftopNavigationButton()
        {
            _elevatorBtn.Disabled = true;
        }

        public void ShowRooftopLights()
        {
            LaserShowStates_On();
        }

        public void HideRooftopLights()
        {
            LaserShowStates_Off();
        }

        /// <summary>
        /// While the close button is blocked, this returns true without calling the base, so the
        /// base back handling never runs; otherwise the base decides.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return _isCloseButtonBlocked ? true : base.OnNavigateBack();
        }

        /// <summary>
        /// Setup order: the parallax widget is created and filled before the frame callback is
        /// subscribed, so the first UpdateCallback already has both layers.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _parallaxWidget = new ParallaxWidget(Game);
            _parallaxWidget.Initialize();
            // Registers the two cloud layers with their current bounds. The big-cloud layer gets
            // factor 0.3, twice the small-cloud layer's 0.15.
            _parallaxWidget.AddLayout(_middleHolder0, _middleHolder0.BoundingRect, 0.15f);
            _parallaxWidget.AddLayout(_middleHolder1, _middleHolder1.BoundingRect, 0.3f);

            // Dispose removes this subscription; without that, frame pulses would keep calling
            // into a disposed widget.
            FramePulse.FramePulsate += UpdateCallback;

            // Seed the countdown text so the elevator button shows zero values before any
            // countdown update writes real ones.
            CountdownFirstField = "0m";
            CountdownSecondField = "0s";
        }

        /// <summary>
        /// Runs on every frame pulse and passes the current game time and this control's transform
        /// to the parallax widget.
        /// </summary>
        private void UpdateCallback(float time)
        {
            _parallaxWidget.Update(Game.GameTime, TransformModel, EmptyModelCollection);
        }

        /// <summary>
        /// Returns an already completed task when the dim node is already in "show", so repeated
        /// calls don't replay the transition. From "default" or "hide" it posts "show" and returns
        /// that task.
        /// </summary>
        public Task ShowScreenDim()
        {
            if (_palaceDimmed.IsInState("show"))
            {
                return Task.CompletedTask;
            }

            return _palaceDimmed.PostStateMachineEventAsync("show");
        }

        /// <summary>
        /// Mirrors ShowScreenDim. Only the "hide" state short-circuits, so from "default" or "show"
        /// the "hide" event is posted.
        /// </summary>
        public Task HideScreenDim()
        {
            if (_palaceDimmed.IsInState("hide"))
            {
                return Task.CompletedTask;
            }

            return _palaceDimmed.PostStateMachineEventAsync("hide");
        }

        /// <summary>
        /// Adds the animator as a child of the icon placeholder, which sits inside the
        /// palaceIconPlaceHolderDim node.
        /// </summary>
        public void AttachNewItemAnimator(PalaceNewItemAnimationContainerUiControl animationUiControl)
        {
            _palaceIconPlaceHolder.AddChild(animationUiControl);
        }

        /// <summary>
        /// Removes every child of the icon placeholder, not only the ones added through
        /// AttachNewItemAnimator.
        /// </summary>
        public void RemoveAllNewItemAnimator()
        {
            _palaceIconPlaceHolder.RemoveAllChildren();
        }

        public void RemoveNewItemAnimator(PalaceNewItemAnimationContainerUiControl animationUiControl)
        {
            _palaceIconPlaceHolder.RemoveChild(animationUiControl);
        }

        /// <summary>
        /// Chooses the rooftop or palace cloud event and skips the post only when that same state
        /// is active. For example, isRooftop true while in "showClouds" still posts
        /// "showRooftopClouds".
        /// </summary>
        public Task ShowFullScreenClouds(bool isRooftop = false)
        {
            if (isRooftop)
            {
                return _cloudsAnimation.IsInState("showRooftopClouds") ? Task.CompletedTask : _cloudsAnimation.PostStateMachineEventAsync("showRooftopClouds");
            }
            
            return _cloudsAnimation.IsInState("showClouds") ? Task.CompletedTask : _cloudsAnimation.PostStateMachineEventAsync("showClouds");
        }

        /// <summary>
        /// Sends the hide event that matches whichever shown cloud state is active; in any other
        /// state, such as "default", it returns a completed task and posts nothing.
        /// </summary>
        public Task HideFullScreenClouds()
        {
            if (_cloudsAnimation.IsInState("showClouds"))
            {
                return _cloudsAnimation.PostStateMachineEventAsync("hideClouds");
            }
            
            return _cloudsAnimation.IsInState("showRooftopClouds") ? _cloudsAnimation.PostStateMachineEventAsync("hideRooftopClouds") : Task.CompletedTask;
        }

        /// <summary>
        /// The palace dim is sent without waiting, so the returned task covers only the elevator
        /// and close button dim machines, both posting "on" with the token.
        /// </summary>
        public Task DimUiComponentAsync(CancellationToken token)
        {
            PalaceDimmed_Show();
            return Task.WhenAll(_elevatorBtnDim.PostStateMachineEventAsync("on", token), _xBtnDim.PostStateMachineEventAsync("on", token));
        }

        /// <summary>
        /// Mirrors DimUiComponentAsync: the palace dim "hide" is fire-and-forget, and the task
        /// waits on both button dims going "off".
        /// </summary>
        public Task UndimUiComponentAsync(CancellationToken token)
        {
            PalaceDimmed_Hide();
            return Task.WhenAll(_elevatorBtnDim.PostStateMachineEventAsync("off", token), _xBtnDim.PostStateMachineEventAsync("off", token));
        }

        public void HighlightComponent()
        {
        }

        public void UnhighlightComponent()
        {
        }

        /// <summary>
        /// Guarded so a tooltip that is already shown doesn't get the event again.
        /// </summary>
        public void ShowBuildAllTooltip()
        {
            if(!_xBtnState.IsInState("showTooltip"))
            {
                XBtnState_ShowTooltip();
            }
        }

        /// <summary>
        /// Sends "hideTooltip" only from "showTooltip", so calling it while the tooltip is hidden
        /// does nothing.
        /// </summary>
        public void TryHideBuildAllTooltip()
        {
            if (_xBtnState.IsInState("showTooltip"))
            {
                XBtnState_HideTooltip();
            }
        }

        /// <summary>
        /// Unlike the screen dim methods, this posts without checking the current state, so the
        /// event is sent even when the toaster is already shown.
        /// </summary>
        public Task ShowDqToasterAsync(CancellationToken token)
        {
            return _challenges2.PostStateMachineEventAsync("show", token);
        }

        public Task HideDqToasterAsync(CancellationToken token)
        {
            return _challenges2.PostStateMachineEventAsync("hide", token);
        }

        /// <summary>
        /// Unsubscribes from the frame pulse before disposing the widget, so no callback can reach
        /// a disposed widget. The null-conditional covers disposal before OnInitialize ran.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                FramePulse.FramePulsate -= UpdateCallback;
                _parallaxWidget?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Posts the quest indicator intro with the token and returns the task for callers to
        /// await.
        /// </summary>
        public Task QuestIndicatorIntro(CancellationToken token)
        {
            return _questIndicatorStates.PostStateMachineEventAsync("introQuestIndicator", token);
        }

        /// <summary>
        /// Posts the quest indicator outro with the token; like the intro, it doesn't check the
        /// current state first.
        /// </summary>
        public Task QuestIndicatorOutro(CancellationToken token)
        {
            return _questIndicatorStates.PostStateMachineEventAsync("outroQuestIndicator", token);
        }
         
        #region State conditions
        /// <summary>
        /// Maps the flag onto the rooftop machine's "show" or "hide" event, which is what
        /// IsRooftopVisible reads back.
        /// </summary>
        public void SetRooftopDecorationsVisibility(bool visible)
        {
            if (visible)
            {
                RooftopStates_Show();
            }
            else
            {
                RooftopStates_Hide();
            }        
        }

        /// <summary>
        /// Hidden empties the elevator and disables its button. Closed sets the button to "dis",
        /// plays the intro and disables the button. Completed and Active set the button state and
        /// play the intro but leave the Disabled flag as it was, so callers use
        /// EnableRooftopNavigationButton, which accepts exactly those two states. Any other value
        /// does nothing.
        /// </summary>
        public void SetRooftopNavigationState(PalaceRooftopNavigationState state)
        {
            switch (state)
            {
                case PalaceRooftopNavigationState.Hidden:
                    ElevatorStates_Empty();
                    DisableRooftopNavigationButton();
                    break;
                case PalaceRooftopNavigationState.Closed:
                    ElevatorBtn_Dis();
                    ElevatorStates_Intro();
                    DisableRooftopNavigationButton();
                    break;
                case PalaceRooftopNavigationState.Completed:
                    ElevatorBtn_Completed();
                    ElevatorStates_Intro();
                    break;
                case PalaceRooftopNavigationState.Active:
                    ElevatorBtn_Up();
                    ElevatorStates_Intro();
                    break;
            }
        }        

        /// <summary>
        /// Plays the outro only from "intro", so an elevator already emptied by the Hidden state or
        /// already in outro gets no event.
        /// </summary>
        public void TryHideRooftopNavigation()
        {
            if (_elevatorStates.GetActiveStateId() == "intro")
            {
                ElevatorStates_Outro();
            }
        }

        /// <summary>
        /// Async counterpart of TryHideRooftopNavigation. The token goes both to the post and to
        /// WithCancellation, and outside "intro" it returns a completed task.
        /// </summary>
        public Task TryHideRooftopNavigationAsync(CancellationToken token)
        {
            if (_elevatorStates.GetActiveStateId() == "intro")
            {
                return
                    _elevatorStates.PostStateMachineEventAsync("outro", token)
                    .WithCancellation(token);
            }

            return Task.CompletedTask;
        }
        #endregion


        #region StateMachineTriggerEvents
        /// <summary>
        /// Fire-and-forget wrappers: each sends one named event straight to a node's state machine
        /// and returns at once, unlike the Post...Async calls used above.
        /// </summary>
        public void SkyBackground_Palace()
        {
            _skyBackground.StateMachine.SendEvent("palace");
        }
        public void SkyBackground_Rooftop()
        {
            _skyBackground.StateMachine.SendEvent("rooftop");
        }
        /// <summary>
        /// Sending "hide" makes IsRooftopVisible false from then on, since that property checks for
        /// the "show" state.
        /// </summary>
        public void RooftopStates_Hide()
        {
            _rooftopStates.StateMachine.SendEvent("hide");
        }
        public void RooftopStates_Show()
        {
            _rooftopStates.StateMachine.SendEvent("show");
        }
        public void ContainerBotomPanelDimmedStates_Default()
        {
            _containerBotomPanelDimmedStates.StateMachine.SendEvent("default");
        }
        public void ContainerBotomPanelDimmedStates_HideContainerBotomPanelDimmed()
        {
            _containerBotomPanelDimmedStates.StateMachine.SendEvent("hideContainerBotomPanelDimmed");
        }
        public void ContainerTopPanelDimmedStates_Default()
        {
            _containerTopPanelDimmedStates.StateMachine.SendEvent("default");
        }
        public void ContainerTopPanelDimmedStates_HideContainerTopPanelDimmed()
        {
            _containerTopPanelDimmedStates.StateMachine.SendEvent("hideContainerTopPanelDimmed");
        }
        public void PalaceDimmed_Default()
        {
            _palaceDimmed.StateMachine.SendEvent("default");
        }
        /// <summary>
        /// DimUiComponentAsync uses this unguarded send rather than ShowScreenDim, so the event
        /// goes out even when the dim is already shown.
        /// </summary>
        public void PalaceDimmed_Show()
        {
            _palaceDimmed.StateMachine.SendEvent("show");
        }
        public void PalaceDimmed_Hide()
        {
            _palaceDimmed.StateMachine.SendEvent("hide");
        }
        public void ElevatorBtnDim_Default()
        {
            _elevatorBtnDim.StateMachine.SendEvent("default");
        }
        public void ElevatorBtnDim_On()
        {
            _elevatorBtnDim.StateMachine.SendEvent("on");
        }
        public void ElevatorBtnDim_Off()
        {
            _elevatorBtnDim.StateMachine.SendEvent("off");
        }
        public void ElevatorBtnDim_Dimmed()
        {
            _elevatorBtnDim.StateMachine.SendEvent("dimmed");
        }
        /// <summary>
        /// SetRooftopNavigationState(Hidden) sends this; TryHideRooftopNavigation then skips,
        /// because the active state is no longer "intro".
        /// </summary>
        public void ElevatorStates_Empty()
        {
            _elevatorStates.StateMachine.SendEvent("empty");
        }
        public void ElevatorStates_Intro()
        {
            _elevatorStates.StateMachine.SendEvent("intro");
        }
        public void ElevatorStates_Outro()
        {
            _elevatorStates.StateMachine.SendEvent("outro");
        }
        /// <summary>
        /// EnableRooftopNavigationButton checks for this "up" state, and for "completed", before
        /// clearing Disabled.
        /// </summary>
        public void ElevatorBtn_Up()
        {
            _elevatorBtn.StateMachine.SendEvent("up");
        }
        /// <summary>
        /// In "dis" the button can't be re-enabled through EnableRooftopNavigationButton.
        /// </summary>
        public void ElevatorBtn_Dis()
        {
            _elevatorBtn.StateMachine.SendEvent("dis");
        }
        public void ElevatorBtn_Completed()
        {
            _elevatorBtn.StateMachine.SendEvent("completed");
        }
        public void ElevatorInnerStates_Intro()
        {
            _elevatorInnerStates.StateMachine.SendEvent("intro");
        }
        public void ElevatorInnerStates_Outro()
        {
            _elevatorInnerStates.StateMachine.SendEvent("outro");
        }
        public void MasksBalanceStates_Up()
        {
            _masksBalanceStates.StateMachine.SendEvent("up");
        }
        /// <summary>
        /// Entering this state plays the action that MasksBalanceUpdateAnimation returns.
        /// </summary>
        public void MasksBalanceStates_Animated()
        {
            _masksBalanceStates.StateMachine.SendEvent("animated");
        }
        public void MasksBalanceStates_Dis()
        {
            _masksBalanceStates.StateMachine.SendEvent("dis");
        }
        public void MasksBalanceStates_Completed()
        {
            _masksBalanceStates.StateMachine.SendEvent("completed");
        }
        public void DailyDashPromoHolderStates_Default()
        {
            _dailyDashPromoHolderStates.StateMachine.SendEvent("default");
        }
        public void DailyDashPromoHolderStates_HideDailyDashPromoHolder()
        {
            _dailyDashPromoHolderStates.StateMachine.SendEvent("hideDailyDashPromoHolder");
        }
        public void PalaceMenuHolderStates_Default()
        {
            _palaceMenuHolderStates.StateMachine.SendEvent("default");
        }
        public void PalaceMenuHolderStates_HidePalaceMenuHolder()
        {
            _palaceMenuHolderStates.StateMachine.SendEvent("hidePalaceMenuHolder");
        }
        public void PalaceUiHeaderStates_PalaceHeader()
        {
            _palaceUiHeaderStates.StateMachine.SendEvent("palaceHeader");
        }
        public void PalaceUiHeaderStates_RooftopHeader()
        {
            _palaceUiHeaderStates.StateMachine.SendEvent("rooftopHeader");
        }
        /// <summary>
        /// HideRooftopLights and ShowRooftopLights call these two methods.
        /// </summary>
        public void LaserShowStates_Off()
        {
            _laserShowStates.StateMachine.SendEvent("off");
        }
        public void LaserShowStates_On()
        {
            _laserShowStates.StateMachine.SendEvent("on");
        }
        public void PalaceIconPlaceHolderDim_Default()
        {
            _palaceIconPlaceHolderDim.StateMachine.SendEvent("default");
        }
        public void PalaceIconPlaceHolderDim_On()
        {
            _palaceIconPlaceHolderDim.StateMachine.SendEvent("on");
        }
        public void PalaceIconPlaceHolderDim_Off()
        {
            _palaceIconPlaceHolderDim.StateMachine.SendEvent("off");
        }
        public void PalaceIconPlaceHolderDim_Dimmed()
        {
            _palaceIconPlaceHolderDim.StateMachine.SendEvent("dimmed");
        }
        public void XBtnDim_Default()
        {
            _xBtnDim.StateMachine.SendEvent("default");
        }
        public void XBtnDim_On()
        {
            _xBtnDim.StateMachine.SendEvent("on");
        }
        public void XBtnDim_Off()
        {
            _xBtnDim.StateMachine.SendEvent("off");
        }
        public void XBtnDim_Dimmed()
        {
            _xBtnDim.StateMachine.SendEvent("dimmed");
        }
        public void XBtnState_Show()
        {
            _xBtnState.StateMachine.SendEvent("show");
        }
        public void XBtnState_Default()
        {
            _xBtnState.StateMachine.SendEvent("default");
        }
        /// <summary>
        /// Bypasses the guard in ShowBuildAllTooltip and sends the event whatever the current
        /// state.
        /// </summary>
        public void XBtnState_ShowTooltip()
        {
            _xBtnState.StateMachine.SendEvent("showTooltip");
        }
        public void XBtnState_HideTooltip()
        {
            _xBtnState.StateMachine.SendEvent("hideTooltip");
        }
        /// <summary>
        /// EnableCloseButton sends this after clearing Disabled, which takes the button out of
        /// "disable".
        /// </summary>
        public void XBtn_Up()
        {
            _xBtn.StateMachine.SendEvent("up");
        }
        /// <summary>
        /// Once this is sent, _isCloseButtonBlocked stays true until "up" moves the button out of
        /// the "disable" state.
        /// </summary>
        public void XBtn_Disable()
        {
            _xBtn.StateMachine.SendEvent("disable");
        }
        public void CloseUiBtnStates_PalaceX()
        {
            _closeUiBtnStates.StateMachine.SendEvent("palaceX");
        }
        public void CloseUiBtnStates_RooftopX()
        {
            _closeUiBtnStates.StateMachine.SendEvent("rooftopX");
        }
        public void BtnMissOut_Up()
        {
            _btnMissOut.StateMachine.SendEvent("up");
        }
        public void BuildAll_Up()
        {
            _buildAll.StateMachine.SendEvent("up");
        }
        public void QuestIndicatorStates_HideQuestIndicator()
        {
            _questIndicatorStates.StateMachine.SendEvent("hideQuestIndicator");
        }
        public void QuestIndicatorStates_IntroQuestIndicator()
        {
            _questIndicatorStates.StateMachine.SendEvent("introQuestIndicator");
        }
        public void QuestIndicatorStates_StaticQuestIndicator()
        {
            _questIndicatorStates.StateMachine.SendEvent("staticQuestIndicator");
        }
        public void QuestIndicatorStates_OutroQuestIndicator()
        {
            _questIndicatorStates.StateMachine.SendEvent("outroQuestIndicator");
        }
        public void CloudsAnimation_Default()
        {
            _cloudsAnimation.StateMachine.SendEvent("default");
        }
        public void CloudsAnimation_ShowClouds()
        {
            _cloudsAnimation.StateMachine.SendEvent("showClouds");
        }
        public void CloudsAnimation_HideClouds()
        {
            _cloudsAnimation.StateMachine.SendEvent("hideClouds");
        }
        public void CloudsAnimation_ShowRooftopClouds()
        {
            _cloudsAnimation.StateMachine.SendEvent("showRooftopClouds");
        }
        public void CloudsAnimation_HideRooftopClouds()
        {
            _cloudsAnimation.StateMachine.SendEvent("hideRooftopClouds");
        }
        public void Challenges2_Hide()
        {
            _challenges2.StateMachine.SendEvent("hide");
        }
        public void Challenges2_Show()
        {
            _challenges2.StateMachine.SendEvent("show");
        }
        #endregion

        /// <summary>
        /// Lookup order matters. Many nodes are found inside a parent field assigned just before,
        /// for example _xBtn inside _xBtnState, which is inside _xBtnDim, so moving a line above
        /// its parent's lookup would search a null node.
        /// </summary>
        protected override void InitializeComponents()
        {
            // These top-level nodes are searched in the whole scene object.
            _tileAnimator = _sceneObject.FindById<ControlNode>("tileAnimator");
            _buildingHolder = _sceneObject.FindById<LinearLayoutGroupNode>("buildingHolder");
            _rooftopStates = _sceneObject.FindById<ControlNode>("rooftopStates");
            _touchInputScrollNodeHolder = _sceneObject.FindById<ControlNode>("touchInputScrollNodeHolder");
            _containerBotomPanelDimmedStates = _sceneObject.FindById<ControlNode>("containerBotomPanelDimmedStates");
            _containerTopPanelDimmedStates = _sceneObject.FindById<ControlNode>("containerTopPanelDimmedStates");
            _arrowsHolder = _sceneObject.FindById<ControlNode>("arrowsHolder");
            _palaceDimmed = _sceneObject.FindById<ControlNode>("palaceDimmed");
            _sideBarButtonHolder = _sceneObject.FindById<ContainerNode>("sideBarButtonHolder");
            _elevatorBtnDim = _sceneObject.FindById<ControlNode>("elevatorBtnDim");
            _sideBarHolder = _sceneObject.FindById<ControlNode>("sideBarHolder");
            _timeBonusPanelHolder = _sceneObject.FindById<ContainerNode>("timeBonusPanelHolder");
            _dailyDashPromoHolderStates = _sceneObject.FindById<ControlNode>("dailyDashPromoHolderStates");
            _touchHookHolder = _sceneObject.FindById<ControlNode>("touchHookHolder");
            _palaceMenuHolderStates = _sceneObject.FindById<ControlNode>("palaceMenuHolderStates");
            _palaceUiHeaderStates = _sceneObject.FindById<ControlNode>("palaceUiHeaderStates");
            _sceneBonusRoundPanelHolder = _sceneObject.FindById<ControlNode>("sceneBonusRoundPanelHolder");
            _palaceIconPlaceHolderDim = _sceneObject.FindById<ControlNode>("palaceIconPlaceHolderDim");
            _xBtnDim = _sceneObject.FindById<ControlNode>("xBtnDim");
            _questIndicatorStates = _sceneObject.FindById<ControlNode>("questIndicatorStates");
            _cloudsAnimation = _sceneObject.FindById<ControlNode>("cloudsAnimation");

            _walkthroughHolder = _sceneObject.FindById<ControlNode>("walkthroughHolder");
            _coinsAnimationHolder = _sceneObject.FindById<ControlNode>("coinsAnimationHolder");
            _challenges2 = _sceneObject.FindById<ControlNode>("challenges2");

            // The background, cloud and sky layers all live under the tile animator, so the
            // parallax layers registered in OnInitialize come from here.
            _backgroundHolder = _tileAnimator.FindById<ControlNode>("backgroundHolder");
            _backHolder = _tileAnimator.FindById<ControlNode>("backHolder");
            _frontHolder = _tileAnimator.FindById<ControlNode>("frontHolder");
            _middleHolder0 = _tileAnimator.FindById<ControlNode>("middleHolder0");
            _middleHolder1 = _tileAnimator.FindById<ControlNode>("middleHolder1");
            _skyBackground = _tileAnimator.FindById<ControlNode>("skyBackground");
            // The elevator machine is nested in its dim node, so dimming the elevator button
            // covers the elevator states as well.
            _elevatorStates = _elevatorBtnDim.FindById<ControlNode>("elevatorStates");
            
            // Header holders, the laser show and the rooftop counter all sit under the UI header
            // states node.
            _dailyDashPromoHolder = _dailyDashPromoHolderStates.FindById<ContainerNode>("dailyDashPromoHolder");
            _palaceMenuHolder = _palaceMenuHolderStates.FindById<ContainerNode>("palaceMenuHolder");
            _starsBalanceBarHolder = _palaceUiHeaderStates.FindById<ContainerNode>("starsBalanceBarHolder");
            _leavesProgressBarHolder = _palaceUiHeaderStates.FindById<ContainerNode>("leavesProgressBarHolder");
            _chapterProgressBarHolder = _palaceUiHeaderStates.FindById<ContainerNode>("chapterProgressBarHolder");
            _laserShowStates = _palaceUiHeaderStates.FindById<ControlNode>("laserShowStates");
            _masksBalanceBarHolder = _palaceUiHeaderStates.FindById<ContainerNode>("masksBalanceBarHolder");
            _rooftopCounterHolder = _palaceUiHeaderStates.FindById<ContainerNode>("rooftopCounterHolder");
            _rooftopProgressBarHolder = _palaceUiHeaderStates.FindById<ContainerNode>("rooftopProgressBarHolder");
            // The icon placeholder used by the new-item animator methods is nested inside its dim
            // node.
            _palaceIconPlaceHolder = _palaceIconPlaceHolderDim.FindById<RenderStatesNode>("palaceIconPlaceHolder");
            _xBtnState = _xBtnDim.FindById<ControlNode>("xBtnState");
            _questsIndicatorsHolder = _questIndicatorStates.FindById<LinearLayoutGroupNode>("questsIndicatorsHolder");
            _challenges2Holder = _challenges2.FindById<LinearLayoutGroupNode>("challenges2Holder");
            // The three buttons under xBtnState share the state that holds the build-all tooltip.
            _elevatorBtn = _elevatorStates.FindById<ButtonNode>("elevatorBtn");
            _xBtn = _xBtnState.FindById<ButtonNode>("xBtn");
            _btnMissOut = _xBtnState.FindById<ButtonNode>("btnMissOut");
            _buildAll = _xBtnState.FindById<ButtonNode>("buildAll");
            _elevatorInnerStates = _elevatorBtn.FindById<ControlNode>("elevatorInnerStates");
            _closeUiBtnStates = _xBtn.FindById<ControlNode>("closeUiBtnStates");

            // The countdown fields and the masks balance text sit inside the elevator button's
            // inner states, so they are found only after _elevatorBtn is assigned.
            _rooftopCountdownField2 = _elevatorInnerStates.FindById<BitmapTextNode>("rooftopCountdownField2");
            _rooftopCountdownField1 = _elevatorInnerStates.FindById<BitmapTextNode>("rooftopCountdownField1");
            _masksBalanceStates = _elevatorInnerStates.FindById<ControlNode>("masksBalanceStates");
            _masksAmmountTxt = _masksBalanceStates.FindById<BitmapTextNode>("masksAmmountTxt");

            // The base call runs last, after every field here has been assigned.
            base.InitializeComponents();
        }
    }
}
