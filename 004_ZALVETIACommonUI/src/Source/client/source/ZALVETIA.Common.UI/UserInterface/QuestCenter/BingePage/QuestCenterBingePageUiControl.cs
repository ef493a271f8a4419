/*
 * Wraps the scene objects of a quest center page and its widgets: a page with a points counter and
 * prime upgrade background, a payment button with subscription and countdown states, a milestone
 * progress bar, a scrollbar and three tooltips. Each class is bound to a scene resource and looks
 * up its named child nodes in InitializeComponents, so its fields are null until that runs. Most
 * public methods send a string event to one of those nodes' state machines, and a few higher-level
 * methods pick the event from their arguments. The page control also reparents the progress bar
 * holder into a new scroll area, and the progress bar animates its fill value.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Lobby;
using ZALVETIA.Common.UI.UserInterface.MilestoneProgressBar;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Extensions;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using XLog;
using ContentNode = Monosyne.Scene.V3.AbstractNode;
using ControlNode = Monosyne.Scene.V3.ControlNode;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.BingePage
{
    [SceneResource("QuestCenter/BingePage/scene.object")]
    public class QuestCenterBingePageUiControl : UiControl, IQuestCenterPageUiControl
    {
        /// <summary>
        /// Event names accepted by this page's state machines. The methods below send string
        /// literals rather than these constants, so a renamed event must be changed in both places.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Outro = "outro";
            public const string Empty = "empty";

            public const string Intro = "intro";
            
            public const string Unpurchased = "unpurchased";
            public const string Purchased = "purchased";
            public const string Off = "off";
        }

        /// <summary>
        /// Length, in milliseconds, of the count-up shown by SetProgressAsync.
        /// </summary>
        const int GrowBalanceAnimationDurationMs = 1000;

        /// <summary>
        /// Each of these is assigned in InitializeComponents by searching the scene by id and stays
        /// null until then.
        /// </summary>
        protected ControlNode _popupStates;
        protected ControlNode _backgroundStates;
        protected ControlNode _progressContentStates;
        protected ControlNode _basicTitleStates;
        protected BitmapTextNode _targetVsCurrentPointsTxt;
        protected ContainerNode _paymentButtonHolder;
        protected ControlNode   _primeLogoStates;
        protected ControlNode   _primeUpgradeStates;

        protected ContainerNode _contentHolder;
        protected ContainerNode _scrollPlaceholder;
        protected ContainerNode _progressBarHolder;
        

        /// <summary>
        /// The container that holds the milestone progress bar. AddScrollArea moves it from the
        /// content holder into a scroll area.
        /// </summary>
        public ContainerNode ProgressBarHolder
        {
            get { return _progressBarHolder; }
        }
        
        
        public ContainerNode ScrollPlaceholder
        {
            get { return _scrollPlaceholder; }
        }        

        public ContainerNode ContentPlaceholder => _contentHolder;
        public ContainerNode PaymentButtonHolder => _paymentButtonHolder;

        public QuestCenterBingePageUiControl(ContentNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Counts the points label up from 0 to current over GrowBalanceAnimationDurationMs, with
        /// total as the fixed target. For example, current 50 and total 100 shows about "25/100"
        /// halfway through and "50/100" at the end. The count always starts at 0, whatever the
        /// label showed before.
        /// </summary>
        public async System.Threading.Tasks.Task SetProgressAsync(int current, int total,
            System.Threading.CancellationToken token)
        {
            // The animator is driven by FramePulse and is disposed when the interpolation ends or
            // is cancelled.
            using (var balanceAnimator = new Monosyne.Animator(FramePulse))
            {
                // An already-cancelled token returns before any text changes, so the label keeps
                // its old value.
                if (token.IsCancellationRequested)
                {
                    return;
                }

                // Linear interpolation of floats; each step is truncated by the int cast, so the
                // label shows whole numbers only.
                await balanceAnimator.InterpolateAsync(GrowBalanceAnimationDurationMs, 0, current,
                    x => SetProgressPoints((int)x, total), MathHelper.LinearFloatInterpolationDelegate, null,
                    token: token);
            }
        }

        /// <summary>
        /// Writes the label as "current/target" with no clamping, so 7 and 20 give "7/20", and 25
        /// and 20 give "25/20".
        /// </summary>
        public void SetProgressPoints(int current, int target)
        {
            _targetVsCurrentPointsTxt.TextLineRenderer.Text = $"{current}/{target}";
        }

        /// <summary>
        /// The checks run in order, so a disabled pass wins over an active one: enabled false and
        /// active true still gives "off". Only enabled true with active false reaches
        /// "unpurchased".
        /// </summary>
        public void UpdateBackgroundPrimeState(bool isPrimePassEnabled, bool isPrimeActive)
        {
            // When Prime off
            if (!isPrimePassEnabled)
            {
                PrimeUpgradeStates_Off();
                return;
            }

            // When Prime On and Purchased
            if (isPrimeActive)
            {
                PrimeUpgradeStates_Purchased();
                return;
            }
            
            // When Prime On and UnPurchased
            PrimeUpgradeStates_Unpurchased(); 
        }

        /// <summary>
        /// Wraps the progress bar holder in a new scroll area placed inside the content holder,
        /// attaches the given scrollbar, and returns the area. Both measurements are read before
        /// the holder is reparented, so they describe its layout inside the content holder.
        /// </summary>
        public Monosyne.Scene.V3.Widgets.ScrollAreaNode AddScrollArea(
            NinePatchScrollBarNode scrollBar)
        {
            var progressBarPositionY = ContentPlaceholder.BoundingRect.Y;
            var progressBarHolderInitialWidth = ProgressBarHolder.BoundingRect.Width;

            // The area starts with the holder's width and zero height. Its touch region spans the
            // holder's full width and height, starting at the content holder's top edge.
            var newScrollArea =  new ScrollAreaNode(Game,
                size: new Size(progressBarHolderInitialWidth, 0), type: 0)
            {
                TouchableArea = new Rectangle(0, progressBarPositionY,
                    ProgressBarHolder.BoundingRect.Width, ProgressBarHolder.BoundingRect.Height),
                HorizontalBar = scrollBar
            };

            // The holder is detached first so that it has a single parent when it is added to the
            // scroll area.
            ContentPlaceholder.RemoveChild(ProgressBarHolder, default(ComponentRemoveMode));
            
            // The result is a tree of content holder, then scroll area, then progress bar holder.
            // ProgressBarHolder still returns the same node after the move.
            newScrollArea.AddContent(ProgressBarHolder);
            ContentPlaceholder.AddChild(newScrollArea);

            return newScrollArea;
        }
        
        public void PopupStates_Show()
        {
            _popupStates.StateMachine.SendEvent("show");
        }

        public void PopupStates_Outro()
        {
            _popupStates.StateMachine.SendEvent("outro");
        }

        public void PopupStates_Empty()
        {
            _popupStates.StateMachine.SendEvent("empty");
        }

        public void BackgroundStates_Intro()
        {
            _backgroundStates.StateMachine.SendEvent("intro");
        }

        public void BackgroundStates_Outro()
        {
            _backgroundStates.StateMachine.SendEvent("outro");
        }

        public void BackgroundStates_Empty()
        {
            _backgroundStates.StateMachine.SendEvent("empty");
        }

        public void PrimeUpgradeStates_Unpurchased()
        {
            _primeUpgradeStates.StateMachine.SendEvent("unpurchased");
        }

        public void PrimeUpgradeStates_Purchased()
        {
            _primeUpgradeStates.StateMachine.SendEvent("purchased");
        }

        public void PrimeUpgradeStates_Off()
        {
            _primeUpgradeStates.StateMachine.SendEvent("off");
        }

        public void ProgressContentStates_Intro()
        {
            _progressContentStates.StateMachine.SendEvent("intro");
        }

        public void ProgressContentStates_Outro()
        {
            _progressContentStates.StateMachine.SendEvent("outro");
        }

        public void ProgressContentStates_Empty()
        {
            _progressContentStates.StateMachine.SendEvent("empty");
        }
        
        public void BasicTitleStates_Intro()
        {
            _basicTitleStates.StateMachine.SendEvent("intro");
        }

        public void BasicTitleStates_Outro()
        {
            _basicTitleStates.StateMachine.SendEvent("outro");
        }

        public void BasicTitleStates_Empty()
        {
            _basicTitleStates.StateMachine.SendEvent("empty");
        }
        
        public void PrimeLogoStates_Intro()
        {
            _primeLogoStates.StateMachine.SendEvent("intro");
        }

        public void PrimeLogoStates_Outro()
        {
            _primeLogoStates.StateMachine.SendEvent("outro");
        }

        public void PrimeLogoStates_Empty()
        {
            _primeLogoStates.StateMachine.SendEvent("empty");
        }
        
        /// <summary>
        /// Lookups are nested, so their order matters: most nodes are searched under _popupStates,
        /// _primeUpgradeStates under _backgroundStates, the two holders under
        /// _progressContentStates, and _progressBarHolder under _contentHolder. Each parent must be
        /// found before its children. The base call comes after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _backgroundStates = _popupStates.FindById<ControlNode>("backgroundStates");
            _progressContentStates = _popupStates.FindById<ControlNode>("progressContentStates");
            _basicTitleStates = _popupStates.FindById<ControlNode>("basicTitleStates");
            _targetVsCurrentPointsTxt = _popupStates.FindById<BitmapTextNode>("targetVsCurrentPointsTxt");
            _paymentButtonHolder = _popupStates.FindById<ContainerNode>("paymentButtonHolder");
            _primeLogoStates = _popupStates.FindById<ControlNode>("primeLogoStates");
            _primeUpgradeStates =  _backgroundStates.FindById<ControlNode>("primeUpgradeStates");
            
            _contentHolder = _progressContentStates.FindById<ContainerNode>("contentHolder");
            _scrollPlaceholder = _progressContentStates.FindById<ContainerNode>("scrollPlaceholder");
            _progressBarHolder = _contentHolder.FindById<ContainerNode>("progressBarHolder");

            base.InitializeComponents();
        }
    }
    
    /// <summary>
    /// Purchase button for the page. It relays clicks, switches subscription and timer states, and
    /// fills the countdown digits required by IDaysHoursMinutesSecondsTimer.
    /// </summary>
    [SceneResource("QuestCenter/BingePage/paymentButton.object")]
    public class QuestCenterBingePaymentButton : UiControl, IDaysHoursMinutesSecondsTimer
    {
        /// <summary>
        /// Event names for the subscription, button and timer state machines. As on the page, the
        /// methods send literals, not these constants.
        /// </summary>
        public static class States
        {
            public const string Activate = "activate";
            public const string ActiveIntro = "activeIntro";
            public const string ActiveOutro = "activeOutro";
            public const string Subscribed = "subscribed";
            public const string TimerSubscribed = "timerSubscribed";
            public const string TimerWeekly = "timerWeekly";
            public const string Up = "up";
            
            public const string TimerDays = "timerDays";
            public const string TimerSeconds = "timerSeconds";
        }
        
        protected ControlNode _subscriptionStates;
        protected ButtonNode  _activateBtn;
        protected RenderStatesNode _loadingHolder;

        protected ControlNode _timerStates;
        protected BitmapTextNode _txtHours;
        protected BitmapTextNode _txtDays;
        protected BitmapTextNode _txtSec;
        protected BitmapTextNode _txtMin;

        /// <summary>
        /// Write-only setters. Callers pass already formatted strings, which go straight into the
        /// text renderers.
        /// </summary>
        public string SecondsText
        {
            set => _txtSec.TextRenderer.Text = value;
        }
        public string MinutesText
        {
            set => _txtMin.TextRenderer.Text = value;
        }
        public string HoursText
        {
            set => _txtHours.TextRenderer.Text = value;
        }
        public string DaysText
        {
            set => _txtDays.TextRenderer.Text = value;
        }
        
        /// <summary>
        /// Raised each time the activate button is clicked.
        /// </summary>
        public event Action ActivateButtonClicked;

        /// <summary>
        /// Returns the loading node typed as a ContainerNode so callers can add content to it.
        /// </summary>
        public ContainerNode LoadingHolder => _loadingHolder;

        public QuestCenterBingePaymentButton(ContentNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Forwards the inner button's click to ActivateButtonClicked. The null-conditional call
        /// makes a click with no subscribers do nothing.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _activateBtn.Clicked += () =>
            {
                ActivateButtonClicked?.Invoke();
            };
        }
        
        /// <summary>
        /// Shows the hours, minutes and seconds layout of the countdown.
        /// </summary>
        public void SwitchToHoursMinutesSecondsState()
        {
            TimerStates_TimerSeconds();
        }

        /// <summary>
        /// Shows the days layout of the countdown.
        /// </summary>
        public void SwitchToDaysFormat()
        {
            TimerStates_TimerDays();
        }
        
        /// <summary>
        /// Posts "activeIntro" to the subscription states and returns the task from that post, so
        /// callers can await the transition.
        /// </summary>
        public System.Threading.Tasks.Task ExpirePrimeAnimationAsync(System.Threading.CancellationToken cancellationToken)
        {
            return _subscriptionStates.PostStateMachineEventAsync(States.ActiveIntro, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// First waits for "activeOutro" to finish, then posts "subscribed" if subscriptionEnabled
        /// is true, or "timerWeekly" if it is false. The same token is passed to both posts, so
        /// cancelling during the first post prevents the second.
        /// </summary>
        public async System.Threading.Tasks.Task ActivatePrimeAnimationAsync(bool subscriptionEnabled, System.Threading.CancellationToken cancellationToken)
        {
            await _subscriptionStates.PostStateMachineEventAsync(States.ActiveOutro, cancellationToken: cancellationToken);
            if (subscriptionEnabled)
            {
                await _subscriptionStates.PostStateMachineEventAsync(States.Subscribed, cancellationToken: cancellationToken);

            }
            else
            {
                await _subscriptionStates.PostStateMachineEventAsync(States.TimerWeekly, cancellationToken: cancellationToken);
            }
        }
        
        /// <summary>
        /// Maps a prime pass state to a single subscription event. Regular and RegularAndSubscribe
        /// share "activate", and SubscriptionCanceled shows "timerSubscribed". Any value not listed
        /// throws ArgumentOutOfRangeException, so a new enum member needs a case here.
        /// </summary>
        public void UpdateButtonState(QuestCenterPrimePassStates buttonState)
        {
            switch (buttonState)
            {
                case QuestCenterPrimePassStates.Regular:
                case QuestCenterPrimePassStates.RegularAndSubscribe:
                    SubscriptionStates_Activate();
                    break;
                case QuestCenterPrimePassStates.TimerWeekly:
                    SubscriptionStates_TimerWeekly();
                    break;
                case QuestCenterPrimePassStates.SubscriptionActivated:
                    SubscriptionStates_Subscribed();
                    break;
                case QuestCenterPrimePassStates.SubscriptionCanceled:
                    SubscriptionStates_TimerSubscribed();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(buttonState), buttonState, null);
            }
        }

        public void SubscriptionStates_Activate()
        {
            _subscriptionStates.StateMachine.SendEvent("activate");
        }

        public void SubscriptionStates_ActiveIntro()
        {
            _subscriptionStates.StateMachine.SendEvent("activeIntro");
        }

        public void SubscriptionStates_ActiveOutro()
        {
            _subscriptionStates.StateMachine.SendEvent("activeOutro");
        }

        public void SubscriptionStates_Subscribed()
        {
            _subscriptionStates.StateMachine.SendEvent("subscribed");
        }

        public void SubscriptionStates_TimerSubscribed()
        {
            _subscriptionStates.StateMachine.SendEvent("timerSubscribed");
        }

        public void SubscriptionStates_TimerWeekly()
        {
            _subscriptionStates.StateMachine.SendEvent("timerWeekly");
        }

        public void ActivateBtn_Up()
        {
            _activateBtn.StateMachine.SendEvent("up");
        }

        public void TimerStates_TimerDays()
        {
            _timerStates.StateMachine.SendEvent("timerDays");
        }

        public void TimerStates_TimerSeconds()
        {
            _timerStates.StateMachine.SendEvent("timerSeconds");
        }

        /// <summary>
        /// _activateBtn, _loadingHolder and _timerStates are found under _subscriptionStates, and
        /// the four digit labels under _timerStates. A parent must be resolved before its children.
        /// </summary>
        protected override void InitializeComponents()
        {
            _subscriptionStates = _sceneObject.FindById<ControlNode>("subscriptionStates");
            _activateBtn = _subscriptionStates.FindById<ButtonNode>("activateBtn");
            _loadingHolder = _subscriptionStates.FindById<RenderStatesNode>("LoadingHolder");
            
            _timerStates = _subscriptionStates.FindById<ControlNode>("timerStates");
            _txtHours = _timerStates.FindById<BitmapTextNode>("txtHours");
            _txtDays = _timerStates.FindById<BitmapTextNode>("txtDays"); 
            _txtSec = _timerStates.FindById<BitmapTextNode>("txtSec");
            _txtMin = _timerStates.FindById<BitmapTextNode>("txtMin");

            base.InitializeComponents();
        }
    }
    
    /// <summary>
    /// Milestone progress bar used through IMilestoneBarUi. It sets the fill value directly or
    /// animates it, and controls the intro, static and fill states.
    /// </summary>
    [SceneResource("QuestCenter/BingePage/progressBar.object", AsyncStates.Pregrouped)]
    public class QuestCenterBingeProgressBarUiControl : UiControl, IMilestoneBarUi
    {
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";

            public const string ProStatic = "proStatic";
            public const string ProIntro = "proIntro";
        }

        /// <summary>
        /// Default animation length in milliseconds used by the SetProgressAnimated overload that
        /// takes no duration.
        /// </summary>
        const int AnimationDuration = 400;
        
        protected ControlNode _progressContentStates;
        protected ProgressBarNode _progressBar;
        protected LinearLayoutGroupNode _checkPointContainer;
        protected ControlNode _progressFillStates;


        protected LinearLayoutGroupNode _checkPointHolder;
        /// <summary>
        /// Layout group where checkpoint markers are placed along the bar.
        /// </summary>
        public LinearLayoutGroupNode CheckPointHolder => _checkPointHolder;

        public QuestCenterBingeProgressBarUiControl(ContentNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Plays the "intro" content state and completes when that posted event completes.
        /// </summary>
        public System.Threading.Tasks.Task PlayIntroAnimationAsync(System.Threading.CancellationToken token)
        {
            return ProgressContentStates_Intro_Async(token);
        }

        /// <summary>
        /// Sets the numeric value at once without changing any state.
        /// </summary>
        public void SetProgressWithoutAnimation(float value)
        {
            _progressBar.Numeric.Value = value;
        }
        
        /// <summary>
        /// Same as SetProgressWithoutAnimation, then puts the fill into the "proStatic" state.
        /// </summary>
        public void ShowProgressWithoutAnimation(float value)
        {
            SetProgressWithoutAnimation(value);
            ProgressFillStates_ProStatic();
        }

        public System.Threading.Tasks.Task SetProgressAnimated(float value, System.Threading.CancellationToken token)
        {
            return SetProgressAnimatedInternal(value, AnimationDuration,token);
        }

        public System.Threading.Tasks.Task SetProgressAnimated(float value, float duration, System.Threading.CancellationToken token)
        {
            return SetProgressAnimatedInternal(value, duration, token);
        }

        /// <summary>
        /// Animates from the bar's current numeric value, not from zero, so an interrupted
        /// animation continues from wherever the bar stopped. The duration is truncated to whole
        /// milliseconds: 400.9 becomes 400.
        /// </summary>
        private System.Threading.Tasks.Task SetProgressAnimatedInternal(float value, float duration, System.Threading.CancellationToken token)
        {
            var action = _progressBar.GetAnimateProgressBarValueAction(_progressBar.Numeric.Value, value, (int)duration);
            return _progressBar.StartActionAsync(action, token);
        }

        public void ProgressContentStates_Empty()
        {
            _progressContentStates.StateMachine.SendEvent("empty");
        }

        public void ProgressContentStates_Intro()
        {
            _progressContentStates.StateMachine.SendEvent("intro");
        }

        public void ProgressContentStates_Static()
        {
            _progressContentStates.StateMachine.SendEvent("static");
        }

        public void ProgressFillStates_ProStatic()
        {
            _progressFillStates.StateMachine.SendEvent("proStatic");
        }

        public void ProgressFillStates_ProIntro()
        {
            _progressFillStates.StateMachine.SendEvent("proIntro");
        }

        /// <summary>
        /// Awaitable form of ProgressContentStates_Intro; it posts the event instead of sending it
        /// directly, and the token defaults to none.
        /// </summary>
        public System.Threading.Tasks.Task ProgressContentStates_Intro_Async(System.Threading.CancellationToken token = default(System.Threading.CancellationToken))
        {
            return _progressContentStates.PostStateMachineEventAsync("intro", cancellationToken: token);
        }

        public System.Threading.Tasks.Task ProgressContentStates_Static_Async(System.Threading.CancellationToken token = default(System.Threading.CancellationToken))
        {
            return _progressContentStates.PostStateMachineEventAsync("static", cancellationToken: token);
        }

        /// <summary>
        /// _progressFillStates is found inside the progress bar node, and _checkPointHolder inside
        /// _checkPointContainer. Both parents must be resolved first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _progressContentStates = _sceneObject.FindById<ControlNode>("progressContentStates");
            _progressBar = _progressContentStates.FindById<ProgressBarNode>("progressBar");
            _checkPointContainer = _progressContentStates.FindById<LinearLayoutGroupNode>("CheckPointContainer");
            _progressFillStates =  _progressBar.FindById<ControlNode>("progressFillStates");
            _checkPointHolder = _checkPointContainer.FindById<LinearLayoutGroupNode>("CheckPointHolder");
            
            base.InitializeComponents();
        }
    }
    
    /// <summary>
    /// Tooltip that explains the reset. It loads from a different scene folder than the other page
    /// controls.
    /// </summary>
    [SceneResource("QuestCenter/BingeResetIndication/tooltip.object")]
    public class QuestCenterBingeResetTooltipUiControl : UiControl
    {
        public static class States
        {
            public const string Default = "default";

            public const string Show = "show";

            public const string Hide = "hide";
        }
        
        protected ControlNode _resetTooltip;

        public QuestCenterBingeResetTooltipUiControl(ContentNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Show and Hide forward to the "show" and "hide" events. The "default" event is reachable
        /// only through ResetTooltip_Default.
        /// </summary>
        public void Show()
        {
            ResetTooltip_Show();
        }

        public void Hide()
        {
            ResetTooltip_Hide();
        }

        public void ResetTooltip_Default()
        {
            _resetTooltip.StateMachine.SendEvent("default");
        }

        public void ResetTooltip_Show()
        {
            _resetTooltip.StateMachine.SendEvent("show");
        }

        public void ResetTooltip_Hide()
        {
            _resetTooltip.StateMachine.SendEvent("hide");
        }
        
        protected override void InitializeComponents()
        {
            _resetTooltip = _sceneObject.FindById<ControlNode>("resetTooltip");
            
            base.InitializeComponents();
        }
    }
    
    /// <summary>
    /// Exposes the horizontal nine-patch scrollbar from its scene so it can be passed to
    /// AddScrollArea on the page control.
    /// </summary>
    [SceneResource("QuestCenter/BingePage/scrollBarHorizontal.object")]
    public class QuestCenterBingeScrollbarUiControl : UiControl
    {
        protected ControlNode _scrollBarHorizontal;
        protected ControlNode _scrollBarContainer;
        protected NinePatchScrollBarNode               _scrollBar;

        public NinePatchScrollBarNode Scrollbar => _scrollBar;

        /// <summary>
        /// Unlike the other controls here, the root is typed as a ContainerNode.
        /// </summary>
        public QuestCenterBingeScrollbarUiControl(ContainerNode rootNode) : base(rootNode)
        {
        }
        
        /// <summary>
        /// Found through a chain of three levels: scrollBarHorizontal, then scrollBarContainer,
        /// then scrollBar.
        /// </summary>
        protected override void InitializeComponents()
        {
            _scrollBarHorizontal = _sceneObject.FindById<ControlNode>("scrollBarHorizontal");
            _scrollBarContainer = _scrollBarHorizontal.FindById<ControlNode>("scrollBarContainer");
            _scrollBar =           _scrollBarContainer.FindById<NinePatchScrollBarNode>("scrollBar");

            base.InitializeComponents();
        }
    }
        
    /// <summary>
    /// Tooltip that offers the prime pass, with only a "show" and an "empty" state.
    /// </summary>
    [SceneResource("QuestCenter/BingePage/getPrimeTooltip.object")]
    public class QuestCenterGetPrimeTooltipUIControl : UiControl
    {
        public static class States
        {
            public const string Show = "show";

            public const string Empty = "empty";
        }

        protected ControlNode _getPrimeTooltip;

        public QuestCenterGetPrimeTooltipUIControl(ContentNode rootNode) : base(rootNode)
        {
        }

        public void GetPrimeTooltip_Show()
        {
            _getPrimeTooltip.StateMachine.SendEvent("show");
        }

        public void GetPrimeTooltip_Empty()
        {
            _getPrimeTooltip.StateMachine.SendEvent("empty");
        }

        protected override void InitializeComponents()
        {
            _getPrimeTooltip = _sceneObject.FindById<ControlNode>("getPrimeTooltip");

            base.InitializeComponents();
        }
    }
    
    [NotUniquePerMoment(4)]
    [SceneResource("QuestCenter/BingePage/tooltipBasic.object")]
    public class QuestCenterMilestoneBasicTooltipUiControl : UiControl, IQuestCenterMilestoneRewardTooltip
    {
        public static class States
        {
            
            public const string One = "one";
            public const string Two = "two";
            
            public const string Intro = "intro";
            public const string Outro = "outro";

            public const string Default = "default";
            public const string Achieved = "achieved";
            public const string NotAchieved = "not_achieved";
        }

        /// <summary>
        /// The state nodes are nested: tooltipStates sits inside tooltipMilestoneStates, which sits
        /// inside rewardsLines.
        /// </summary>
        protected ControlNode _rewardsLines;
        protected ControlNode _tooltipMilestoneStates;
        protected ControlNode _tooltipStates;
        

        protected LinearLayoutGroupNode _rewardItemsHolder;
        protected LinearLayoutGroupNode _rewardItemsHolder2;
        protected BitmapTextNode        _pointsLeftTxt;

        /// <summary>
        /// Layout groups where callers add reward items. The second line is shown only after
        /// SetLinesCount(true).
        /// </summary>
        public LinearLayoutGroupNode RewardsFirstLine => _rewardItemsHolder;
        public LinearLayoutGroupNode RewardsSecondLine => _rewardItemsHolder2;

        public QuestCenterMilestoneBasicTooltipUiControl(ContentNode rootNode) : base(rootNode)
        {
        }
        
        /// <summary>
        /// true selects the two-line layout and false the one-line layout. Callers must still fill
        /// RewardsSecondLine themselves.
        /// </summary>
        public void SetLinesCount(bool isSecondLineNeeded)
        {
            if (isSecondLineNeeded)
            {
                RewardsLines_Two();
            }
            else
            {
                RewardsLines_One();
            }
        }

        /// <summary>
        /// Writes the integer as is, with no clamping or suffix, so 0 shows "0" and a negative
        /// value shows with a minus sign.
        /// </summary>
        public void SetLeftPoints(int pointsLeft)
        {
            _pointsLeftTxt.TextRenderer.Text = pointsLeft.ToString();
        }

        /// <summary>
        /// true sends "achieved" and false sends "not_achieved". The "default" state can be set
        /// only through TooltipStates_Default.
        /// </summary>
        public void SetTooltipState(bool isReached)
        {
            if (isReached)
            {
                TooltipStates_Achieved();
            }
            else
            {
                TooltipStates_NotAchieved();
            }
        }

        /// <summary>
        /// Show plays the milestone "intro" state and Hide plays "outro". Neither resets the line
        /// count or the achieved state.
        /// </summary>
        public void Show()
        {
            TooltipMilestoneStates_Intro();
        }

        public void Hide()
        {
            TooltipMilestoneStates_Outro();
        }

        public void RewardsLines_One()
        {
            _rewardsLines.StateMachine.SendEvent("one");
        }

        public void RewardsLines_Two()
        {
            _rewardsLines.StateMachine.SendEvent("two");
        }

        public void TooltipMilestoneStates_Intro()
        {
            _tooltipMilestoneStates.StateMachine.SendEvent("intro");
        }

        public void TooltipMilestoneStates_Outro()
        {
            _tooltipMilestoneStates.StateMachine.SendEvent("outro");
        }

        public void TooltipStates_Default()
        {
            _tooltipStates.StateMachine.SendEvent("default");
        }

        public void TooltipStates_Achieved()
        {
            _tooltipStates.StateMachine.SendEvent("achieved");
        }

        public void TooltipStates_NotAchieved()
        {
            _tooltipStates.StateMachine.SendEvent("not_achieved");
        }
        
        /// <summary>
        /// The lookups follow the nesting: each node is searched inside the one found just before
        /// it, and the reward holders and points label are searched inside _tooltipStates.
        /// </summary>
        protected override void InitializeComponents()
        {
            _rewardsLines = _sceneObject.FindById<ControlNode>("rewardsLines");
            _tooltipMilestoneStates = _rewardsLines.FindById<ControlNode>("tooltipMilestoneStates");
            _tooltipStates = _tooltipMilestoneStates.FindById<ControlNode>("tooltipStates");
            _rewardItemsHolder = _tooltipStates.FindById<LinearLayoutGroupNode>("rewardItemsHolder");
            _rewardItemsHolder2 = _tooltipStates.FindById<LinearLayoutGroupNode>("rewardItemsHolder2");
            _pointsLeftTxt = _tooltipStates.FindById<BitmapTextNode>("pointsLeftTxt");

            base.InitializeComponents();
        }
    }
    

}
