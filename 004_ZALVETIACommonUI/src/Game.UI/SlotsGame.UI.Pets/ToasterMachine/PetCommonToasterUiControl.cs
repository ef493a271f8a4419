/*
 * Drives a pet toaster panel loaded from a scene resource. InitializeComponents finds the named
 * child nodes under "toasterStates". The control then moves the panel between empty, minimized,
 * maximized and expanded layouts by posting events to that node's state machine, and it fills in
 * the reward text, a countdown timer, a treat-points counter and a maxed-out badge. Button clicks
 * reach callers as events. The fields _addedTreatPoints, _toasterClickCounter and
 * _treatsAnimationState are set by callers or clicks, read by ShowAsync and the click handler, and
 * cleared when HideAsync finishes. So SetTreatPointsAmount and SetTreatsAnimationState affect a
 * showing only if they are called before its ShowAsync.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.Toaster
{
    [SceneResourceAttribute("PetCommon/NewToaster/toaster.object", AsyncStates.Ready)]
    public class PetCommonToasterUiControl : UiControl
    {
        /// <summary>
        /// The argument is true when the feed button raised the event, and false when it came from
        /// a second or later pet icon click.
        /// </summary>
        public event Action<bool> CloseClicked;

        /// <summary>
        /// Raised only for the first pet icon click since the last reset. An expanded ShowAsync
        /// counts as that first click, so after it the next icon click raises CloseClicked(false)
        /// instead.
        /// </summary>
        public event Action FirstTimeClicked;

        /// <summary>
        /// Raised from the filter that ShowUpdateTreatsBalanceAnimation installs, when an event
        /// named "startAnimation" reaches the notification container; a subscriber can then run
        /// GetUpdateTreatPointsAction.
        /// </summary>
        public event Action StartUpdateTreatPointsBalance;

        /// <summary>
        /// Event names for the node state machines. The methods in the state machine region send
        /// their own string literals, so editing a constant here does not change what those methods
        /// send.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string EmptyToMinimized = "emptyToMinimized";
            public const string MinimizedToMaximized = "minimizedToMaximized";
            public const string MaximizedToExpanded = "maximizedToExpanded";
            public const string MaximizedToMinimized = "maximizedToMinimized";
            public const string MinimizedToEmpty = "minimizedToEmpty";
            public const string MaximizedToEmpty = "maximizedToEmpty";
            public const string EmptyToMaximized = "emptyToMaximized";
            public const string ExpandedToMaximized = "expandedToMaximized";
            public const string Up = "up";
            public const string Up2 = "up2";
            public const string Dis = "dis";
            public const string Off = "off";
            public const string On = "on";
            public const string IntroRight = "introRight";
            public const string OutroRight = "outroRight";
            public const string StaticRight = "staticRight";
            public const string TreatAnim = "treatAnim";
            public const string Text = "text";
            public const string TextCentered = "textCentered";
            public const string TimesUp = "timesUp";
            public const string CommonTreatPointsAnim = "commonTreatPointsAnim";
            public const string MachineToasterTreatPointsAnim = "machineToasterTreatPointsAnim";
            public const string Intro = "intro";
            public const string Idle = "idle";
            public const string Outro = "outro";
        }

        /// <summary>
        /// Passed as the duration argument of GetAnimateTextLabelDigitActionV3.
        /// </summary>
        private const int UpdateTreatPointsAnimationDuration = 1000;

        /// <summary>
        /// Points added in the current showing. If it is greater than 0 when an opening transition
        /// ends, ShowAsync starts the balance animation. ResetToasterState sets it back to 0.
        /// </summary>
        private int _addedTreatPoints = 0;
        /// <summary>
        /// A value of 1 means the next check raises FirstTimeClicked, and 2 or more means it raises
        /// CloseClicked(false). It only grows until ResetToasterState sets it to 0.
        /// </summary>
        private int _toasterClickCounter = 0;

        /// <summary>
        /// Event name posted to _treatsAnimationContainer when the balance animation starts.
        /// SetTreatsAnimationState sets it, and a hide sets it back to empty.
        /// </summary>
        private string _treatsAnimationState;

        /// <summary>
        /// All node fields are assigned by InitializeComponents from scene ids and stay null until
        /// it runs.
        /// </summary>
        protected ControlNode _toasterStates;
        protected RenderStatesNode _toasterBgPlaceholder;
        protected ContainerNode _petCharacterContainer;
        protected ButtonNode _feedButton;
        protected ButtonNode _petIconBtn;
        protected ControlNode _timer;
        protected ControlNode _notificationContainer;
        protected RenderStatesNode _bubbleChatHolder;
        protected LinearLayoutGroupNode _rewardContainer;
        protected ControlNode _treatsAnimationContainer;
        protected ControlNode _maxedOutStates;
        protected ContainerNode _petCharacterHolder;
        protected BitmapTextNode _hours;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _seconds;
        protected BitmapTextNode _treatPointsText;
        protected ContainerNode _notif;
        protected ContainerNode _rewardIconHolder;
        protected ControlNode _rewardTextStates;
        protected RenderStatesNode _max;
        protected BitmapTextNode _countTxt;
        protected BitmapTextNode _rewardText;
        protected MultilineBitmapTextNode _rewardTextCentered;

        /// <summary>
        /// These expose holder nodes so callers can place their own content.
        /// ShowLevelRestartedState hides MilestoneHolder, and ResetToasterState shows it again.
        /// </summary>
        public ContainerNode MilestoneHolder => _rewardIconHolder;
        public ContainerNode BubbleChatHolder => _bubbleChatHolder;
        public ContainerNode CharacterHolder => _petCharacterHolder;
        public ContainerNode BackgroundHolder => _toasterBgPlaceholder;

        /// <summary>
        /// Chooses the transition paths. When true, ShowAsync, HideAsync and
        /// ExpandTooltipPanelAsync go through the minimized layout. When false, the panel opens
        /// from empty straight to maximized and closes back to empty.
        /// </summary>
        public bool UseMinimizedToaster { get; set; }

        public PetCommonToasterUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// Handlers are attached after base initialization; Dispose detaches the same two handlers.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _feedButton.Clicked += OnCloseClicked;
            _petIconBtn.Clicked += OnToasterClicked;
        }

        private void OnCloseClicked()
        {
            CloseClicked?.Invoke(true);
        }

        private void OnToasterClicked()
        {
            _toasterClickCounter++;

            if (_toasterClickCounter == 1)
            {
                FirstTimeClicked?.Invoke();
            }
            else
            {
                CloseClicked?.Invoke(false);
            }
        }

        /// <summary>
        /// Switches rewardTextStates to "text" before writing, so the single-line node shows the
        /// number formatted by ToShortenedString with "#,0" grouping.
        /// </summary>
        public void SetProgressText(int value)
        {
            RewardTextStates_Text();
            _rewardText.TextLineRenderer.Text = value.ToShortenedString(4, formatString: "#,0");
        }

        /// <summary>
        /// Switches to "textCentered" so the multiline centered node shows the message instead of
        /// the progress number.
        /// </summary>
        public void SetTreatsLimitReachedText(string message)
        {
            RewardTextStates_TextCentered();
            _rewardTextCentered.TextBlockRenderer.Text = message;
        }

        public void SetTreatsAnimationState(string animationState)
        {
            _treatsAnimationState = animationState;
        }

        /// <summary>
        /// The counter is set to the balance before this award. For example, added 50 and total 200
        /// shows 150. If the total is 0 or less, the notification is turned off, but the added
        /// amount is still stored for ShowAsync.
        /// </summary>
        public void SetTreatPointsAmount(int addedTreatPoints, int totalTreatPoints)
        {
            _addedTreatPoints = addedTreatPoints;

            if (totalTreatPoints > 0)
            {
                NotificationContainer_On();
                _treatPointsText.TextRenderer.Number = totalTreatPoints - addedTreatPoints;
            }
            else
            {
                NotificationContainer_Off();
            }
        }

        /// <summary>
        /// Only builds the digit animation on _treatPointsText for the given value; the caller
        /// decides when to run it.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction GetUpdateTreatPointsAction(int value)
        {
            return this._treatPointsText.GetAnimateTextLabelDigitActionV3(value, UpdateTreatPointsAnimationDuration);
        }

        /// <summary>
        /// With expanded set, the click counter is raised first, so a later pet icon click closes
        /// the panel. The method awaits the opening transition, then sends maximizedToExpanded
        /// without waiting. If UseMinimizedToaster is false, both branches open with
        /// emptyToMaximized.
        /// </summary>
        public async Task ShowAsync(bool expanded, CancellationToken cancellationToken)
        {
            if (expanded)
            {
                _toasterClickCounter++;
                await _toasterStates.PostStateMachineEventAsync(UseMinimizedToaster ? States.MinimizedToMaximized : States.EmptyToMaximized, cancellationToken);
                ToasterStates_MaximizedToExpanded();
            }
            else
            {
                await _toasterStates.PostStateMachineEventAsync(UseMinimizedToaster ? States.EmptyToMinimized : States.EmptyToMaximized, cancellationToken);
            }

            // Runs only after the opening transition has been awaited, so the treats animation
            // plays on a visible panel.
            if (_addedTreatPoints > 0)
            {
                ShowUpdateTreatsBalanceAnimation();
            }
        }

        /// <summary>
        /// Sends all three events without waiting, and keeps the milestone icon hidden until
        /// ResetToasterState runs.
        /// </summary>
        public void ShowLevelRestartedState()
        {
            FeedButton_Up2();
            RewardTextStates_TimesUp();
            ToasterStates_MaximizedToExpanded();
            MilestoneHolder.Hidden = true;
        }

        /// <summary>
        /// This is async void, so callers cannot await it. A cancelled transition is swallowed by
        /// the catch, so ResetToasterState still runs.
        /// </summary>
        public async void HideAsync(CancellationToken cancellationToken)
        {
            try
            {
            // An expanded panel is first collapsed to maximized, so the checks below find it in
            // ExpandedToMaximized.
            if (_toasterStates.IsInState(States.MaximizedToExpanded))
            {
                await _toasterStates.PostStateMachineEventAsync(States.ExpandedToMaximized, cancellationToken);
            }

            // In minimized mode the panel goes back to minimized rather than empty.
            if (UseMinimizedToaster)
            {
                if (_toasterStates.IsInState(States.ExpandedToMaximized) || _toasterStates.IsInState(States.MinimizedToMaximized))
                {
                    await _toasterStates.PostStateMachineEventAsync(States.MaximizedToMinimized, cancellationToken);
                }
            }
            else
            {
                // Chooses the exit transition from the current state; if none of the listed states
                // matches, nothing is posted.
                if (_toasterStates.IsInState(States.MaximizedToMinimized) || _toasterStates.IsInState(States.EmptyToMinimized))
                {
                    await _toasterStates.PostStateMachineEventAsync(States.MinimizedToEmpty, cancellationToken);
                }
                else if (_toasterStates.IsInState(States.EmptyToMaximized) || _toasterStates.IsInState(States.MinimizedToMaximized) || _toasterStates.IsInState(States.ExpandedToMaximized))
                {
                    await _toasterStates.PostStateMachineEventAsync(States.MaximizedToEmpty, cancellationToken);
                }
            }
            }
            catch (OperationCanceledException)
            {
            }

            // Runs whether or not a transition was cancelled, so the next ShowAsync starts with a
            // click count of 0 and no added points.
            ResetToasterState();
        }

        /// <summary>
        /// Does nothing if the panel is already expanded. In minimized mode it first awaits the
        /// move to maximized; otherwise it sends the expand event directly.
        /// </summary>
        public async Task ExpandTooltipPanelAsync(CancellationToken cancellationToken)
        {
            if (_toasterStates.IsInState(States.MaximizedToExpanded))
            {
                return;
            }

            if (UseMinimizedToaster)
            {
                await _toasterStates.PostStateMachineEventAsync(States.MinimizedToMaximized, cancellationToken);
            }

            ToasterStates_MaximizedToExpanded();
        }

        /// <summary>
        /// The filters are cleared first because each call adds a new one. Without the clear,
        /// repeated showings would stack filters and raise StartUpdateTreatPointsBalance several
        /// times for one "startAnimation".
        /// </summary>
        private void ShowUpdateTreatsBalanceAnimation()
        {
            _notificationContainer.EventFilters.Clear();
            _notificationContainer.EventFilters.Add(new EventFilterByEventName("startAnimation", () =>
            {
                StartUpdateTreatPointsBalance?.Invoke();
            }));

            _treatsAnimationContainer.PostStateMachineEvent(_treatsAnimationState);
        }

        public void ShowTreatBooster()
        {
            NotificationContainer_IntroRight();
        }

        public void HideTreatBooster()
        {
            NotificationContainer_OutroRight();
        }

        public void MaxedOutStateIntro()
        {
            MaxedOutStates_Intro();
        }

        /// <summary>
        /// The outro plays only from intro or idle, so a badge that never played its intro is left
        /// alone.
        /// </summary>
        public void MaxedOutStateOutro()
        {
            if (_maxedOutStates.IsInState(States.Intro) || _maxedOutStates.IsInState(States.Idle))
            {
                MaxedOutStates_Outro();
            }
        }

        /// <summary>
        /// Only spans of 48 total hours or less turn the timer on and update it. For example, 49
        /// hours changes nothing and leaves the timer in its current state.
        /// </summary>
        public void UpdateTimer(TimeSpan timeLeft)
        {
            if (timeLeft.TotalHours <= 48)
            {
                Timer_On();
                SetFullFormatTimeLeft(timeLeft);
            }
        }

        public void HideTimer()
        {
            Timer_Off();
        }

        private void ResetToasterState()
        {
            _addedTreatPoints = 0;
            _toasterClickCounter = 0;
            _treatsAnimationState = string.Empty;
            MilestoneHolder.Hidden = false;
        }

        /// <summary>
        /// Hours use TotalHours cut to an integer, so days fold into hours. For example, 30h 5m 9s
        /// shows "30", "05", "09".
        /// </summary>
        private void SetFullFormatTimeLeft(TimeSpan timeSpan)
        {
            _hours.TextRenderer.Text = string.Format("{0:D2}", (int)timeSpan.TotalHours);
            _minutes.TextRenderer.Text = string.Format("{0:D2}", timeSpan.Minutes);
            _seconds.TextRenderer.Text = string.Format("{0:D2}", timeSpan.Seconds);
        }

        /// <summary>
        /// Detaches the click handlers before base disposal, mirroring OnInitialize.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _feedButton.Clicked -= OnCloseClicked;
            _petIconBtn.Clicked -= OnToasterClicked;

            base.Dispose(disposing);
        }

#region State Machine functions
        /// <summary>
        /// Each method in this region sends one event and returns at once, unlike
        /// PostStateMachineEventAsync, which gives the caller something to await.
        /// </summary>
        public void ToasterStates_Empty()
        {
            this._toasterStates.StateMachine.SendEvent("empty");
        }

        public void ToasterStates_EmptyToMinimized()
        {
            this._toasterStates.StateMachine.SendEvent("emptyToMinimized");
        }

        public void ToasterStates_MinimizedToMaximized()
        {
            this._toasterStates.StateMachine.SendEvent("minimizedToMaximized");
        }

        public void ToasterStates_MaximizedToExpanded()
        {
            this._toasterStates.StateMachine.SendEvent("maximizedToExpanded");
        }

        public void ToasterStates_MaximizedToMinimized()
        {
            this._toasterStates.StateMachine.SendEvent("maximizedToMinimized");
        }

        public void ToasterStates_MinimizedToEmpty()
        {
            this._toasterStates.StateMachine.SendEvent("minimizedToEmpty");
        }

        public void ToasterStates_MaximizedToEmpty()
        {
            this._toasterStates.StateMachine.SendEvent("maximizedToEmpty");
        }

        public void ToasterStates_EmptyToMaximized()
        {
            this._toasterStates.StateMachine.SendEvent("emptyToMaximized");
        }

        public void ToasterStates_ExpandedToMaximized()
        {
            this._toasterStates.StateMachine.SendEvent("expandedToMaximized");
        }

        public void FeedButton_Up()
        {
            this._feedButton.StateMachine.SendEvent("up");
        }

        public void FeedButton_Up2()
        {
            this._feedButton.StateMachine.SendEvent("up2");
        }

        public void PetIconBtn_Up()
        {
            this._petIconBtn.StateMachine.SendEvent("up");
        }

        public void PetIconBtn_Dis()
        {
            this._petIconBtn.StateMachine.SendEvent("dis");
        }

        public void Timer_Off()
        {
            this._timer.StateMachine.SendEvent("off");
        }

        public void Timer_On()
        {
            this._timer.StateMachine.SendEvent("on");
        }

        public void NotificationContainer_Off()
        {
            this._notificationContainer.StateMachine.SendEvent("off");
        }

        public void NotificationContainer_IntroRight()
        {
            this._notificationContainer.StateMachine.SendEvent("introRight");
        }

        public void NotificationContainer_OutroRight()
        {
            this._notificationContainer.StateMachine.SendEvent("outroRight");
        }

        public void NotificationContainer_StaticRight()
        {
            this._notificationContainer.StateMachine.SendEvent("staticRight");
        }

        public void NotificationContainer_On()
        {
            this._notificationContainer.StateMachine.SendEvent("on");
        }

        public void NotificationContainer_TreatAnim()
        {
            this._notificationContainer.StateMachine.SendEvent("treatAnim");
        }

        public void RewardTextStates_Text()
        {
            this._rewardTextStates.StateMachine.SendEvent("text");
        }

        public void RewardTextStates_TextCentered()
        {
            this._rewardTextStates.StateMachine.SendEvent("textCentered");
        }

        public void RewardTextStates_TimesUp()
        {
            this._rewardTextStates.StateMachine.SendEvent("timesUp");
        }

        public void TreatsAnimationContainer_Off()
        {
            this._treatsAnimationContainer.StateMachine.SendEvent("off");
        }

        public void TreatsAnimationContainer_CommonTreatPointsAnim()
        {
            this._treatsAnimationContainer.StateMachine.SendEvent("commonTreatPointsAnim");
        }

        public void TreatsAnimationContainer_MachineToasterTreatPointsAnim()
        {
            this._treatsAnimationContainer.StateMachine.SendEvent("machineToasterTreatPointsAnim");
        }

        public void MaxedOutStates_Empty()
        {
            this._maxedOutStates.StateMachine.SendEvent("empty");
        }

        public void MaxedOutStates_Intro()
        {
            this._maxedOutStates.StateMachine.SendEvent("intro");
        }

        public void MaxedOutStates_Idle()
        {
            this._maxedOutStates.StateMachine.SendEvent("idle");
        }

        public void MaxedOutStates_Outro()
        {
            this._maxedOutStates.StateMachine.SendEvent("outro");
        }
#endregion

        /// <summary>
        /// Children are looked up under parents found earlier, so the order of these lines matters;
        /// all fields are set before base.InitializeComponents runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _toasterStates = _sceneObject.FindById<ControlNode>("toasterStates");
            _toasterBgPlaceholder = _toasterStates.FindById<RenderStatesNode>("toasterBgPlaceholder");
            _petCharacterContainer = _toasterStates.FindById<ContainerNode>("petCharacterContainer");
            _feedButton = _toasterStates.FindById<ButtonNode>("feedButton");
            _petIconBtn = _toasterStates.FindById<ButtonNode>("petIconBtn");
            _timer = _toasterStates.FindById<ControlNode>("timer");
            _notificationContainer = _toasterStates.FindById<ControlNode>("notificationContainer");
            _bubbleChatHolder = _toasterStates.FindById<RenderStatesNode>("bubbleChatHolder");
            _rewardContainer = _toasterStates.FindById<LinearLayoutGroupNode>("rewardContainer");
            _treatsAnimationContainer = _toasterStates.FindById<ControlNode>("treatsAnimationContainer");
            _maxedOutStates = _toasterStates.FindById<ControlNode>("maxedOutStates");
            _petCharacterHolder = _petCharacterContainer.FindById<ContainerNode>("petCharacterHolder");
            _hours = _timer.FindById<BitmapTextNode>("hours");
            _minutes = _timer.FindById<BitmapTextNode>("minutes");
            _seconds = _timer.FindById<BitmapTextNode>("seconds");
            _treatPointsText = _notificationContainer.FindById<BitmapTextNode>("treatPointsText");
            _notif = _notificationContainer.FindById<ContainerNode>("notif");
            _rewardIconHolder = _rewardContainer.FindById<ContainerNode>("rewardIconHolder");
            _rewardTextStates = _rewardContainer.FindById<ControlNode>("rewardTextStates");
            _max = _maxedOutStates.FindById<RenderStatesNode>("max");
            _countTxt = _notif.FindById<BitmapTextNode>("countTxt");
            _rewardText = _rewardTextStates.FindById<BitmapTextNode>("rewardText");
            _rewardTextCentered = _rewardTextStates.FindById<MultilineBitmapTextNode>("rewardTextCentered");

            base.InitializeComponents();
        }
    }
}
