/*
 * Drives a pet toaster widget from its scene resource: a countdown timer, a coin reward figure, a
 * treat-points counter and a hosted pet character, all changed by sending named events to
 * state-machine nodes found in InitializeComponents. Callers set data first (SetTreatPointsAmount,
 * SetTreatsAnimationState, SetCoinsBalance or UpdateCoinsBalance), then call ShowAsync. Coin and
 * treat animations are chained through "startAnimation" event filters: only when that event
 * arrives does the coin count-up run or StartUpdateTreatPointsBalance fire. _totalBalance is
 * shared by the coin setters and RewardTextStates, which picks the reward text from it.
 * PrepareForHide moves an auto-expanded toaster on before HideAsync posts hide.
 */
using Monosyne.Actions.Interval;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using System;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.Toaster
{
	/// <summary>
	/// Ties the control to this scene object; every id looked up in InitializeComponents must exist
	/// in it.
	/// </summary>
	[SceneResource("PetCommon/NewToaster/washMeToaster.object")]
    public class PetWashMeToasterUiControl : UiControl
    {
	    /// <summary>
	    /// Raised from the pet icon button, except while the toaster is in the AutoExpandWithDelay
	    /// state.
	    /// </summary>
	    public event Action Clicked;
	    /// <summary>
	    /// Raised when the notification container receives "startAnimation" after
	    /// ShowUpdateTreatsBalanceAnimation; a subscriber can then animate the counter up to the
	    /// total, for example with GetUpdateTreatPointsAction.
	    /// </summary>
	    public event Action StartUpdateTreatPointsBalance;
	    
	    public ContainerNode BubbleChatHolder => _bubbleChatHolder;
	    public ContainerNode BackgroundHolder => _toasterBgPlaceholder;

	    /// <summary>
	    /// Treat points gained this time; ShowAsync starts the treat animation only when this is
	    /// above zero.
	    /// </summary>
	    private int _addedTreatPoints;
	    /// <summary>
	    /// Event name posted to the treats animation container, such as
	    /// States.CommonTreatPointsAnim; it must be set before ShowAsync or
	    /// ShowUpdateTreatsBalanceAnimation posts it.
	    /// </summary>
	    private string _treatsAnimationState;
	    /// <summary>
	    /// Set by AddCharacter; the wash-me methods call into it, so AddCharacter has to run first.
	    /// </summary>
	    private PetWashMeToasterCharacterUiControl _character;
	    /// <summary>
	    /// Last coin value written by SetCoinsBalance or UpdateCoinsBalance; zero makes
	    /// RewardTextStates choose the free-spins text.
	    /// </summary>
	    private long _totalBalance;
	    
	    public PetWashMeToasterUiControl(AbstractNode rootNode) : base(rootNode) { }

	    protected override void OnInitialize()
	    {
		    base.OnInitialize();
		    this._petIconBtn.Clicked += OnToasterClicked;
	    }

	    private void OnToasterClicked()
	    {
		    // Clicks during the delayed auto-expand are swallowed, so Clicked is not raised while
		    // that transition plays.
		    if (_toasterStates.IsInState(States.AutoExpandWithDelay)) return;
		    Clicked?.Invoke();
	    }

	    public void AddCharacter(PetWashMeToasterCharacterUiControl character)
	    {
		    _character = character;
		    // Parents the character under the holder node so it renders inside the toaster.
		    _petCharacterHolder.AddChild(character);
	    }
	    
	    public async Task ShowAsync(bool expanded, CancellationToken cancellationToken)
	    {
		    if (expanded)
		    {
			    // The expanded path awaits the posted event, while the collapsed path sends "show"
			    // and returns at once.
			    await _toasterStates.PostStateMachineEventAsync(States.AutoExpandWithDelay, cancellationToken);
		    }
		    else
		    {
			    ToasterStates_Show();
		    }

		    // The treat animation is started after the show transition has been requested, and
		    // only when points were added.
		    if (_addedTreatPoints > 0)
		    {
			    ShowUpdateTreatsBalanceAnimation();
		    }
	    }

	    public void SetTreatsAnimationState(string animationState)
	    {
		    _treatsAnimationState = animationState;
	    }

	    public void SetTreatPointsAmount(int addedTreatPoints, int totalTreatPoints)
	    {
		    _addedTreatPoints = addedTreatPoints;
		    // A total of zero or less hides the notification and leaves the label untouched.
		    if (totalTreatPoints > 0)
		    {
			    NotificationContainer_On();
			    // Shows the balance before the reward so it can be animated upward; added 5 and
			    // total 20 displays 15.
			    _treatPointsText.TextRenderer.Number = totalTreatPoints - addedTreatPoints;
		    }
		    else
		    {
			    NotificationContainer_Off();
		    }
	    }

		public AbstractIntervalAction GetUpdateTreatPointsAction(int value)
		{
			// Returns an interval action that animates the label digits to value; the caller has
			// to run it for anything to change.
			return _treatPointsText.GetAnimateTextLabelDigitActionV3(value);
		}
		
		public void UpdateTimer(TimeSpan timeSpan)
	    {
		    // Hours come from TotalHours, so they do not wrap at a day: 1 day 3 h 5 min 9 s gives
		    // "27", "05", "09".
		    var hh = $"{(int)timeSpan.TotalHours:00}";
		    var mm = $"{timeSpan.Minutes:00}";
		    var ss = $"{timeSpan.Seconds:00}";

		    // The same strings go to two sets of labels, one under the timer node and one under
		    // timerCoins.
		    _hh.TextRenderer.Text = hh;
		    _mm.TextRenderer.Text = mm;
		    _ss.TextRenderer.Text = ss;
		    _hours.TextRenderer.Text = hh;
		    _minutes.TextRenderer.Text = mm;
		    _sec.TextRenderer.Text = ss;
	    }

	    public void SetCoinsBalance(long balance)
	    {
		    // Both coin labels get the same shortened text, and the raw value is kept for
		    // RewardTextStates.
		    var text = balance.ToShortenedString();
		    _coinsValue.TextRenderer.Text = text;
		    _coinsText.TextRenderer.Text = text;
		    _totalBalance = balance;
	    }

	    public void ShowWashMeAnimation()
	    {
		    _character.PetCharacterContainer_WashMe();
	    }

	    public Task ShowWashMeEndedAnimationAsync(CancellationToken cancellationToken)
	    {
		    return _character.ShowWashMeEndedAnimationAsync(cancellationToken);
	    }

	    public Task ShowExpandedStateAsync(CancellationToken cancellationToken)
	    {
		    // The reward text is chosen before the expand transition so it matches the current
		    // balance when it appears.
		    RewardTextStates();
		    return _toasterStates.PostStateMachineEventAsync(States.AutoExpandWithDelay, cancellationToken);
	    }

	    public void RewardTextStates()
	    {
		    // A zero balance switches both reward texts to the free-spins state; any other value,
		    // even negative, uses the default state.
		    if (_totalBalance == 0)
		    {
			    RewardText1States_TriggerFreeSpins();
			    RewardText2States_TriggerFreeSpins();
			    return;
		    }

		    RewardText1States_Default();
		    RewardText2States_Default();
	    }

	    public void UpdateCoinsBalance(double prevBalance, double currentBalance, bool withCoinsAnimation)
	    {
		    // The cast truncates, so 1234.9 is stored as 1234 before the reward text is chosen.
		    _totalBalance = (long)currentBalance;
		    RewardTextStates();
		    if (withCoinsAnimation)
		    {
			    // Clearing first leaves at most one pending handler, so repeated calls do not
			    // start several count-ups.
			    _timerContainer.EventFilters.Clear();
			    // The count-up waits for an event named "startAnimation" to reach the timer
			    // container, raised while the coins animation plays.
			    _timerContainer.EventFilters.Add(new EventFilterByEventName("startAnimation", () =>
			    {
				    OnUpdateCoinsBalanceStart(prevBalance, currentBalance);
			    }));
			    CoinsAnimationContainer_CoinsAnimation();
			    return;
		    }
		    // Without the animation the count-up starts at once.
		    OnUpdateCoinsBalanceStart(prevBalance, currentBalance);
	    }
	    public void ClearCoinsAnimationUpdates()
	    {
		    // Drops any pending "startAnimation" handler, so a queued coin count-up will not
		    // start.
		    _timerContainer.EventFilters.Clear();
	    }

	    public void ShowUpdateTreatsBalanceAnimation()
	    {
		    // Same single-handler pattern as the coins: the old filter is removed before the new
		    // one is added.
		    _notificationContainer.EventFilters.Clear();
		    _notificationContainer.EventFilters.Add(new EventFilterByEventName("startAnimation", () =>
		    {
			    StartUpdateTreatPointsBalance?.Invoke();
		    }));
		    // Posts whatever name SetTreatsAnimationState stored.
		    _treatsAnimationContainer.PostStateMachineEvent(_treatsAnimationState);
	    }

	    public void PrepareForHide()
	    {
		    // Only a toaster still in the delayed auto-expand state gets the
		    // "autoExpandWithDelayShown" event; in any other state nothing is sent.
		    if (_toasterStates.IsInState(States.AutoExpandWithDelay))
		    {
			    ToasterStates_AutoExpandWithDelayShown();
		    }
	    }

		public Task HideAsync(CancellationToken cancellationToken)
	    {
		    return _toasterStates.PostStateMachineEventAsync(States.Hide, cancellationToken);
	    }

	    public void MaxedOutIntroState()
	    {
		    // The intro is sent only when the maxed-out machine is not already idle, so calling
		    // this again after reaching idle does nothing.
		    if (!_maxedOutStates.IsInState(States.Idle))
		    {
			    MaxedOutStates_Intro();
		    }
	    }

	    public bool IsInMaxedOutState()
	    {
		    // Idle in the maxed-out machine is what this control treats as maxed out.
		    return _maxedOutStates.IsInState(States.Idle);
	    }

	    private async void OnUpdateCoinsBalanceStart(double prevBalance, double currentBalance)
	    {
		    // The animator is driven by FramePulse and interpolates linearly from prevBalance to
		    // currentBalance with 1500 as its duration argument, passing each step to
		    // SetCoinsBalance, so from 1000 to 4000 the labels and _totalBalance pass through
		    // values such as 2500.
		    var animator = new Animator(FramePulse);
		    await animator.LinearInterpolationAsync(1500, (long)prevBalance, (long)currentBalance, SetCoinsBalance);
	    }
	
	    /// <summary>
	    /// Each constant equals the event string sent by the matching helper method below, so
	    /// either can be used when posting or checking states.
	    /// </summary>
	    public static class States
		{
			public const string Show = "show";
			public const string Hide = "hide";
			public const string ShowContent = "showContent";
			public const string HideContent = "hideContent";
			public const string AutoExpand = "autoExpand";
			public const string AutoExpandWithDelay = "autoExpandWithDelay";
			public const string AutoExpandWithDelayShown = "autoExpandWithDelayShown";
			public const string Off = "off";
			public const string IntroRight = "introRight";
			public const string OutroRight = "outroRight";
			public const string StaticRight = "staticRight";
			public const string On = "on";
			public const string TreatAnim = "treatAnim";
			public const string Timer = "timer";
			public const string Coins = "coins";
			public const string CoinsAnim = "coinsAnim";
			public const string TimerExpired = "timerExpired";
			public const string Rotation = "rotation";
			public const string CoinsRotation = "coins_rotation";
			public const string Up = "up";
			public const string Dis = "dis";
			public const string Default = "default";
			public const string TriggerFreeSpins = "TriggerFreeSpins";
			public const string CommonTreatPointsAnim = "commonTreatPointsAnim";
			public const string MachineToasterTreatPointsAnim = "machineToasterTreatPointsAnim";
			public const string CoinsAnimation = "coinsAnimation";
			public const string Empty = "empty";
			public const string Intro = "intro";
			public const string Idle = "idle";
			public const string Outro = "outro";
		}
		
		/// <summary>
		/// These helpers call SendEvent and return without waiting for any transition, unlike the
		/// PostStateMachineEventAsync calls above.
		/// </summary>
		public void ToasterStates_Show()
		{
			_toasterStates.StateMachine.SendEvent("show");
		}

		public void ToasterStates_Hide()
		{
			_toasterStates.StateMachine.SendEvent("hide");
		}

		public void ToasterStates_ShowContent()
		{
			_toasterStates.StateMachine.SendEvent("showContent");
		}

		public void ToasterStates_HideContent()
		{
			_toasterStates.StateMachine.SendEvent("hideContent");
		}

		public void ToasterStates_AutoExpand()
		{
			_toasterStates.StateMachine.SendEvent("autoExpand");
		}

		public void ToasterStates_AutoExpandWithDelay()
		{
			_toasterStates.StateMachine.SendEvent("autoExpandWithDelay");
		}

		public void ToasterStates_AutoExpandWithDelayShown()
		{
			_toasterStates.StateMachine.SendEvent("autoExpandWithDelayShown");
		}

		public void NotificationContainer_Off()
		{
			_notificationContainer.StateMachine.SendEvent("off");
		}

		public void NotificationContainer_IntroRight()
		{
			_notificationContainer.StateMachine.SendEvent("introRight");
		}

		public void NotificationContainer_OutroRight()
		{
			_notificationContainer.StateMachine.SendEvent("outroRight");
		}

		public void NotificationContainer_StaticRight()
		{
			_notificationContainer.StateMachine.SendEvent("staticRight");
		}

		public void NotificationContainer_On()
		{
			_notificationContainer.StateMachine.SendEvent("on");
		}

		public void NotificationContainer_TreatAnim()
		{
			_notificationContainer.StateMachine.SendEvent("treatAnim");
		}

		public void TimerContainer_Off()
		{
			_timerContainer.StateMachine.SendEvent("off");
		}

		public void TimerContainer_Timer()
		{
			_timerContainer.StateMachine.SendEvent("timer");
		}

		public void TimerContainer_Coins()
		{
			_timerContainer.StateMachine.SendEvent("coins");
		}

		public void TimerContainer_CoinsAnim()
		{
			_timerContainer.StateMachine.SendEvent("coinsAnim");
		}

		public void TimerContainer_TimerExpired()
		{
			_timerContainer.StateMachine.SendEvent("timerExpired");
		}

		public void TimerContainer_Rotation()
		{
			_timerContainer.StateMachine.SendEvent("rotation");
		}

		public void TimerContainer_CoinsRotation()
		{
			_timerContainer.StateMachine.SendEvent("coins_rotation");
		}

		public void PetIconBtn_Up()
		{
			_petIconBtn.StateMachine.SendEvent("up");
		}

		public void PetIconBtn_Dis()
		{
			_petIconBtn.StateMachine.SendEvent("dis");
		}

		public void RewardText2States_Default()
		{
			_rewardText2States.StateMachine.SendEvent("default");
		}

		public void RewardText2States_TriggerFreeSpins()
		{
			_rewardText2States.StateMachine.SendEvent("TriggerFreeSpins");
		}

		public void RewardText1States_Default()
		{
			_rewardText1States.StateMachine.SendEvent("default");
		}

		public void RewardText1States_TriggerFreeSpins()
		{
			_rewardText1States.StateMachine.SendEvent("TriggerFreeSpins");
		}

		public void TreatsAnimationContainer_Off()
		{
			_treatsAnimationContainer.StateMachine.SendEvent("off");
		}

		public void TreatsAnimationContainer_CommonTreatPointsAnim()
		{
			_treatsAnimationContainer.StateMachine.SendEvent("commonTreatPointsAnim");
		}

		public void TreatsAnimationContainer_MachineToasterTreatPointsAnim()
		{
			_treatsAnimationContainer.StateMachine.SendEvent("machineToasterTreatPointsAnim");
		}

		public void CoinsAnimationContainer_Off()
		{
			_coinsAnimationContainer.StateMachine.SendEvent("off");
		}

		public void CoinsAnimationContainer_CoinsAnimation()
		{
			_coinsAnimationContainer.StateMachine.SendEvent("coinsAnimation");
		}

		public void MaxedOutStates_Empty()
		{
			_maxedOutStates.StateMachine.SendEvent("empty");
		}

		public void MaxedOutStates_Intro()
		{
			_maxedOutStates.StateMachine.SendEvent("intro");
		}

		public void MaxedOutStates_Idle()
		{
			_maxedOutStates.StateMachine.SendEvent("idle");
		}

		public void MaxedOutStates_Outro()
		{
			_maxedOutStates.StateMachine.SendEvent("outro");
		}

		protected override void InitializeComponents()
		{
			// Lookups are nested: later nodes are searched inside nodes found earlier (notif
			// inside notificationContainer, ss inside timer), so the order of these lines matters.
			_toasterStates = _sceneObject.FindById<ControlNode>("toasterStates");
			_toasterBgPlaceholder = _toasterStates.FindById<ContainerNode>("toasterBgPlaceholder");
			_petCharacterHolder = _toasterStates.FindById<ContainerNode>("petCharacterHolder");
			_notificationContainer = _toasterStates.FindById<ControlNode>("notificationContainer");
			_timerContainer = _toasterStates.FindById<ControlNode>("timerContainer");
			_petIconBtn = _toasterStates.FindById<ButtonNode>("petIconBtn");
			_bubbleChatHolder = _toasterStates.FindById<ContainerNode>("bubbleChatHolder");
			_timerCoins = _toasterStates.FindById<RenderStatesNode>("timerCoins");
			_rewardText2States = _toasterStates.FindById<ControlNode>("rewardText2States");
			_rewardText1States = _toasterStates.FindById<ControlNode>("rewardText1States");
			_treatsAnimationContainer = _toasterStates.FindById<ControlNode>("treatsAnimationContainer");
			_coinsAnimationContainer = _toasterStates.FindById<ControlNode>("coinsAnimationContainer");
			_maxedOutStates = _toasterStates.FindById<ControlNode>("maxedOutStates");
			_treatPointsText = _notificationContainer.FindById<BitmapTextNode>("treatPointsText");
			_notif = _notificationContainer.FindById<ContainerNode>("notif");
			_timer = _timerContainer.FindById<ContainerNode>("timer");
			_sec = _timerCoins.FindById<BitmapTextNode>("sec");
			_minutes = _timerCoins.FindById<BitmapTextNode>("minutes");
			_hours = _timerCoins.FindById<BitmapTextNode>("hours");
			_rewardContainer = _rewardText2States.FindById<LinearLayoutGroupNode>("rewardContainer");
			_max = _maxedOutStates.FindById<RenderStatesNode>("max");
			_countTxt = _notif.FindById<BitmapTextNode>("countTxt");
			_ss = _timer.FindById<BitmapTextNode>("ss");
			_mm = _timer.FindById<BitmapTextNode>("mm");
			_hh = _timer.FindById<BitmapTextNode>("hh");
			_coinsValue = _timer.FindById<BitmapTextNode>("coinsValue");
			_coinsText = _rewardContainer.FindById<BitmapTextNode>("coinsText");
			// The base call comes after all fields are assigned.
			base.InitializeComponents();
		}

		/// <summary>
		/// All these fields stay null until InitializeComponents runs; every method above uses
		/// them.
		/// </summary>
		protected ControlNode _toasterStates;
		protected ContainerNode _toasterBgPlaceholder;
		protected ContainerNode _petCharacterHolder;
		protected ControlNode _notificationContainer;
		protected ControlNode _timerContainer;
		protected ButtonNode _petIconBtn;
		protected ContainerNode _bubbleChatHolder;
		protected RenderStatesNode _timerCoins;
		protected ControlNode _rewardText2States;
		protected ControlNode _rewardText1States;
		protected ControlNode _treatsAnimationContainer;
		protected ControlNode _coinsAnimationContainer;
		protected ControlNode _maxedOutStates;
		protected BitmapTextNode _treatPointsText;
		protected ContainerNode _notif;
		protected ContainerNode _timer;
		protected BitmapTextNode _sec;
		protected BitmapTextNode _minutes;
		protected BitmapTextNode _hours;
		protected LinearLayoutGroupNode _rewardContainer;
		protected RenderStatesNode _max;
		protected BitmapTextNode _countTxt;
		protected BitmapTextNode _ss;
		protected BitmapTextNode _mm;
		protected BitmapTextNode _hh;
		protected BitmapTextNode _coinsValue;
		protected BitmapTextNode _coinsText;
    }
}
