/*
 * Drives a daily-quest indicator in a scene: it finds named nodes of a loaded scene object, hands
 * some of them to the base class through overridden properties, and changes what is shown by
 * sending string events to each node's state machine. InitializeComponents must run first, because
 * every other member reads the fields it fills. The overrides turn base-class requests (intro and
 * outro, progress, timer, claim, toaster text) into events on the matching node. The async
 * variants await the transition, and IntroAsync, OutroAsync and ShowDoneMissionAsync skip posting
 * when the node is already in the target or its settled state. The public events hand
 * subscriptions straight to button nodes.
 */
using System;
using System.Runtime.CompilerServices;

using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;

using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.QuestsIndicator
{
	/// <summary>
	/// DailyIndicator.
	/// </summary>
	[NotUniquePerMomentAttribute(4)]
	[SceneResourceAttribute("QuestsIndicator/SidePanel/DailyIndicator.object", AsyncStates.Preload)]
	public class DailyQuestIndicatorUiControl : QuestIndicatorUiControlBase
	{
		#region Fields
		/// <summary>
		/// Fields stay null until InitializeComponents assigns them. This node is found at the
		/// scene root; its state machine takes the moveIn and moveOut events, and it is the parent
		/// searched for _questIconStates and _soundMove.
		/// </summary>
		protected ControlNode _stateMoveIndicators;
		/// <summary>
		/// Found at the scene root, like _stateMoveIndicators; only SoundsAll_On and SoundsAll_Off
		/// use it.
		/// </summary>
		protected ControlNode _soundsAll;
		/// <summary>
		/// Parent of most bar, toaster, icon and claim nodes. IntroAsync and OutroAsync check its
		/// current state before posting to it.
		/// </summary>
		protected ControlNode _questIconStates;
		protected ControlNode _soundMove;
		protected ContainerNode _questWTHolder;
		protected ControlNode _toasterStates;
		protected ContainerNode _holderIcon;
		protected ControlNode _defaultHolderIcon;
		/// <summary>
		/// Shared by most bar overrides: progress, timer, done, claim and reset all go through this
		/// one state machine, so a later event replaces whatever an earlier one showed.
		/// </summary>
		protected ControlNode _barStates;
		protected RenderStatesNode _tag;
		protected ControlNode _statesClaim;
		protected ControlNode _iconBtnStates;
		protected ControlNode _textAnimStates;
		protected ControlNode _btnAnimStates;
		protected ControlNode _spinsLeft;
		protected ProgressBarNode _progressbar;
		/// <summary>
		/// Holds the three amount texts; its quantity and percent events select between them.
		/// </summary>
		protected ControlNode _groupAmountStates;
		/// <summary>
		/// Parent of the hours, minutes and seconds texts that SetTime writes.
		/// </summary>
		protected ContainerNode _timer;
		protected ButtonNode _claimBtn;
		protected ButtonNode _iconBtn;
		protected ControlNode _stateTextToaster;
		protected ControlNode _statesBtnToaster;
		protected BitmapTextNode _textSpinsLeft;
		protected BitmapTextNode _amountRequired;
		protected BitmapTextNode _amountGained;
		protected BitmapTextNode _amountPercent;
		protected BitmapTextNode _seconds;
		protected BitmapTextNode _minutes;
		protected BitmapTextNode _hours;
		protected MultilineBitmapTextNode _missionTxt;
		protected ButtonNode _toDailyBtn;
		protected ButtonNode _goBtn;
		protected ButtonNode _questBtn;
		#endregion

		#region Properties
		/// <summary>
		/// Only this property and IsTimerShown are public; the remaining overrides pass nodes to
		/// the base class only.
		/// </summary>
		public override ContainerNode IconHolder { get { return _holderIcon; } }
		protected override ProgressBarNode Progressbar { get { return _progressbar; } }
		protected override BitmapTextNode AmountPercent { get { return _amountPercent; } }
		protected override BitmapTextNode AmountGained { get { return _amountGained; } }
		protected override BitmapTextNode AmountRequired { get { return _amountRequired; } }
		/// <summary>
		/// Passes the toaster and CTA button state nodes to the base class, which can then drive
		/// them without knowing their ids.
		/// </summary>
		protected override ControlNode ToasterStates { get { return _toasterStates; } }
		protected override ControlNode CtaBtnStates { get { return _statesBtnToaster; } }
		/// <summary>
		/// True only while the bar machine is in the state named showTimer. The States strings
		/// serve both as events to send and as state names to test, so the scene's state names must
		/// match them.
		/// </summary>
		public override bool IsTimerShown { get { return _barStates.IsInState(States.ShowTimer); } }
		#endregion

		#region Constructor
		/// <summary>
		/// The root node goes to the base class, which is expected to provide _sceneObject; fields
		/// are not set here but in InitializeComponents.
		/// </summary>
		public DailyQuestIndicatorUiControl(BoundsLayoutElementNode rootNode): base(rootNode)
		{
		}
		#endregion

		#region Events
		/// <summary>
		/// Add and remove go to _iconBtn.Clicked, so handlers may be attached only after
		/// InitializeComponents has set the field.
		/// </summary>
		public override event Action IndicatorClicked
		{
			add { _iconBtn.Clicked += value; }
			remove { _iconBtn.Clicked -= value; }
		}
		/// <summary>
		/// Handlers get every touch event the icon button raises, together with the node; nothing
		/// here filters them down to swipes.
		/// </summary>
		public override event Action<WidgetNode, AbstractTouchEvent> IndicatorSwiped
		{
			add { _iconBtn.TouchEvent += value; }
			remove { _iconBtn.TouchEvent -= value; }
		}
		/// <summary>
		/// This event and the next two go to the three buttons under _statesBtnToaster, the node
		/// exposed as CtaBtnStates.
		/// </summary>
		public override event Action ToasterCtaClicked
		{
			add { _questBtn.Clicked += value; }
			remove { _questBtn.Clicked -= value; }
		}
		public override event Action OneBtnLetsGoCtaClicked
		{
			add { _goBtn.Clicked += value; }
			remove { _goBtn.Clicked -= value; }
		}
		public override event Action TwoBtnToQuestCtaClicked
		{
			add { _toDailyBtn.Clicked += value; }
			remove { _toDailyBtn.Clicked -= value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Sends btnIntro to the toaster's button animation node.
		/// </summary>
		protected override void ShowToasterToQuestsButton()
		{
			BtnAnimStates_BtnIntro();
		}
		public override void ShowProgressBar()
		{
			BarStates_ShowProgressionBar();
		}
		/// <summary>
		/// This method and SetProgressPercent switch _groupAmountStates between its quantity and
		/// percent states, which hold the text nodes behind AmountGained, AmountRequired and
		/// AmountPercent.
		/// </summary>
		protected override void SetProgressQuantity()
		{
			GroupAmountStates_Quantity();
		}
		protected override void SetProgressPercent()
		{
			GroupAmountStates_Percent();
		}
		/// <summary>
		/// The guard stops a repeated call from replaying the intro. If the icon is already in
		/// intro or show, the method completes at once without posting; otherwise it awaits the
		/// intro transition, which the token can cancel.
		/// </summary>
		public override async System.Threading.Tasks.Task IntroAsync(System.Threading.CancellationToken token)
		{
			if (!_questIconStates.IsInState(States.Intro) && !_questIconStates.IsInState(States.Show))
			{
				await _questIconStates.PostStateMachineEventAsync(States.Intro, token);
			}
		}
		public override void ShowDefaultMissionIcon()
		{
			DefaultHolderIcon_Show();
		}
		public override void HideDefaultMissionIcon()
		{
			DefaultHolderIcon_Hide();
		}
		/// <summary>
		/// Sends doneToClaim; CheckAndResetClaimAnimation later treats both doneToClaim and
		/// showClaim as claim states.
		/// </summary>
		public override void ShowClaimButton()
		{
			BarStates_DoneToClaim();
		}
		/// <summary>
		/// Posts showDone only when the bar is in neither showDone nor showDoneStatic, so calling
		/// it again after the done animation has settled does nothing.
		/// </summary>
		public override async System.Threading.Tasks.Task ShowDoneMissionAsync(System.Threading.CancellationToken token)
		{
			if (!_barStates.IsInState(States.ShowDone) && !_barStates.IsInState(States.ShowDoneStatic))
			{
				await _barStates.PostStateMachineEventAsync(States.ShowDone, token);
			}
		}
		/// <summary>
		/// The "00" format pads to at least two digits but never truncates: 5 gives "05", 0 gives
		/// "00", 123 stays "123", and -5 gives "-05". Values are not range-checked or carried, so
		/// 75 seconds shows as "75".
		/// </summary>
		public override void SetTime(int hours, int minutes, int seconds)
		{
			_hours.TextRenderer.Text = string.Format("{0:00}", hours);
			_minutes.TextRenderer.Text = string.Format("{0:00}", minutes);
			_seconds.TextRenderer.Text = string.Format("{0:00}", seconds);
		}
		public override void ShowTimer()
		{
			BarStates_ShowTimer();
		}
		/// <summary>
		/// Unlike IntroAsync and OutroAsync there is no state guard here, so each call posts
		/// moveOut again; the returned task is passed through without being awaited.
		/// </summary>
		public override System.Threading.Tasks.Task OutroToRightAsync(System.Threading.CancellationToken token)
		{
			return _stateMoveIndicators.PostStateMachineEventAsync(States.MoveOut, token);
		}
		public override System.Threading.Tasks.Task IntroToLeftAsync(System.Threading.CancellationToken token)
		{
			return _stateMoveIndicators.PostStateMachineEventAsync(States.MoveIn, token);
		}
		/// <summary>
		/// Mirrors IntroAsync: completes at once if the icon is already in outro or hide.
		/// </summary>
		public override async System.Threading.Tasks.Task OutroAsync(System.Threading.CancellationToken token)
		{
			if (!_questIconStates.IsInState(States.Outro) && !_questIconStates.IsInState(States.Hide))
			{
				await _questIconStates.PostStateMachineEventAsync(States.Outro, token);
			}
		}
		/// <summary>
		/// The text is set before the state event, so the missionText state shows the new string
		/// rather than the previous mission's.
		/// </summary>
		public override void SetToasterMissionText(string missionText)
		{
			_missionTxt.TextBlockRenderer.Text = missionText;
			StateTextToaster_MissionText();
		}
		/// <summary>
		/// Three fire-and-forget sends on three separate nodes: hide the bar, switch the toaster
		/// text to preparingMission, and show the default icon. None of them waits for its
		/// animation.
		/// </summary>
		public override void PrepareNextMission()
		{
			BarStates_HideBar();
			StateTextToaster_PreparingMission();
			ShowDefaultMissionIcon();
		}
		/// <summary>
		/// Restarts the bar machine only; the icon, toaster, button and move machines keep their
		/// current states.
		/// </summary>
		public override void ResetIndicatorStates()
		{
			_barStates.RestartStateMachine();
		}
		/// <summary>
		/// Acts only when the bar is in doneToClaim or showClaim, and then sends showClaim, so a
		/// bar still moving through doneToClaim ends in showClaim; in any other state nothing is
		/// sent.
		/// </summary>
		public override void CheckAndResetClaimAnimation()
		{
			if (_barStates.IsInState(States.ShowClaim) || _barStates.IsInState(States.DoneToClaim))
			{
				BarStates_ShowClaim();
			}
		}

		protected override void PlaySoundOnMove()
		{
			SoundMove_Play();
		}

		/// <summary>
		/// Restarting first puts the bar machine back at its start, so the following showTimer
		/// event enters the timer state afresh instead of targeting the state it is already in.
		/// When the timer is not shown, the bar is left alone.
		/// </summary>
		public override void CheckAndResetTimerAnimation()
		{
			if (_barStates.IsInState(States.ShowTimer))
			{
				_barStates.StateMachine.Restart();
				BarStates_ShowTimer();
			}
		}
		#endregion
		
		#region States methods
		/// <summary>
		/// Each method below sends its event synchronously with SendEvent and returns at once,
		/// unlike the awaited PostStateMachineEventAsync calls above. The same string (hide,
		/// default, up) is used on several nodes, and each node's machine only reacts to the events
		/// it defines.
		/// </summary>
		public void StateMoveIndicators_Default() { _stateMoveIndicators.StateMachine.SendEvent("default"); }
		public void StateMoveIndicators_MoveOut() { _stateMoveIndicators.StateMachine.SendEvent("moveOut"); }
		public void StateMoveIndicators_MoveIn() { _stateMoveIndicators.StateMachine.SendEvent("moveIn"); }
		public void StateMoveIndicators_DefaultOut() { _stateMoveIndicators.StateMachine.SendEvent("defaultOut"); }
		public void QuestIconStates_Hide() { _questIconStates.StateMachine.SendEvent("hide"); }
		public void QuestIconStates_Intro() { _questIconStates.StateMachine.SendEvent("intro"); }
		public void QuestIconStates_Show() { _questIconStates.StateMachine.SendEvent("show"); }
		public void QuestIconStates_Outro() { _questIconStates.StateMachine.SendEvent("outro"); }
		public void ToasterStates_HideToaster() { _toasterStates.StateMachine.SendEvent("hideToaster"); }
		public void ToasterStates_ToasterIntro() { _toasterStates.StateMachine.SendEvent("toasterIntro"); }
		public void ToasterStates_ToasterStatic() { _toasterStates.StateMachine.SendEvent("toasterStatic"); }
		public void ToasterStates_ToasterOutro() { _toasterStates.StateMachine.SendEvent("toasterOutro"); }
		public void TextAnimStates_TextHide() { _textAnimStates.StateMachine.SendEvent("textHide"); }
		public void TextAnimStates_TextStatic() { _textAnimStates.StateMachine.SendEvent("textStatic"); }
		public void TextAnimStates_TextIntro() { _textAnimStates.StateMachine.SendEvent("textIntro"); }
		public void TextAnimStates_TextOutro() { _textAnimStates.StateMachine.SendEvent("textOutro"); }
		public void StateTextToaster_MissionText() { _stateTextToaster.StateMachine.SendEvent("missionText"); }
		public void StateTextToaster_DoneMessage() { _stateTextToaster.StateMachine.SendEvent("doneMessage"); }
		public void StateTextToaster_PreparingMission() { _stateTextToaster.StateMachine.SendEvent("preparingMission"); }
		public void StateTextToaster_NewMission() { _stateTextToaster.StateMachine.SendEvent("newMission"); }
		public void StateTextToaster_TryAgainIntro() { _stateTextToaster.StateMachine.SendEvent("tryAgainIntro"); }
		public void StateTextToaster_TryAgainOutro() { _stateTextToaster.StateMachine.SendEvent("tryAgainOutro"); }
		public void BtnAnimStates_BtnHide() { _btnAnimStates.StateMachine.SendEvent("btnHide"); }
		public void BtnAnimStates_BtnStatic() { _btnAnimStates.StateMachine.SendEvent("btnStatic"); }
		public void BtnAnimStates_BtnIntro() { _btnAnimStates.StateMachine.SendEvent("btnIntro"); }
		public void BtnAnimStates_BtnOutro() { _btnAnimStates.StateMachine.SendEvent("btnOutro"); }
		public void BtnAnimStates_BtnAnimSwapOutro() { _btnAnimStates.StateMachine.SendEvent("btnAnimSwapOutro"); }
		public void BtnAnimStates_BtnAnimSwapIntro() { _btnAnimStates.StateMachine.SendEvent("btnAnimSwapIntro"); }
		public void StatesBtnToaster_OneBtn() { _statesBtnToaster.StateMachine.SendEvent("oneBtn"); }
		public void StatesBtnToaster_TwoBtn() { _statesBtnToaster.StateMachine.SendEvent("twoBtn"); }
		public void StatesBtnToaster_GoQuestsBtn() { _statesBtnToaster.StateMachine.SendEvent("goQuestsBtn"); }
		public void StatesBtnToaster_Hide() { _statesBtnToaster.StateMachine.SendEvent("hide"); }
		/// <summary>
		/// The three CTA buttons, _claimBtn and _iconBtn each get a separate up event on their own
		/// button machine.
		/// </summary>
		public void ToDailyBtn_Up() { _toDailyBtn.StateMachine.SendEvent("up"); }
		public void GoBtn_Up() { _goBtn.StateMachine.SendEvent("up"); }
		public void QuestBtn_Up() { _questBtn.StateMachine.SendEvent("up"); }
		public void SpinsLeft_Default() { _spinsLeft.StateMachine.SendEvent("default"); }
		public void SpinsLeft_Intro() { _spinsLeft.StateMachine.SendEvent("intro"); }
		public void SpinsLeft_Outro() { _spinsLeft.StateMachine.SendEvent("outro"); }
		public void SpinsLeft_AnimSpinIntro() { _spinsLeft.StateMachine.SendEvent("animSpinIntro"); }
		public void SpinsLeft_AnimSpinOutro() { _spinsLeft.StateMachine.SendEvent("animSpinOutro"); }
		public void SpinsLeft_Static() { _spinsLeft.StateMachine.SendEvent("static"); }
		public void DefaultHolderIcon_Hide() { _defaultHolderIcon.StateMachine.SendEvent("hide"); }
		public void DefaultHolderIcon_Show() { _defaultHolderIcon.StateMachine.SendEvent("show"); }
		public void BarStates_HideBar() { _barStates.StateMachine.SendEvent("hideBar"); }
		public void BarStates_ShowDone() { _barStates.StateMachine.SendEvent("showDone"); }
		public void BarStates_ShowDoneStatic() { _barStates.StateMachine.SendEvent("showDoneStatic"); }
		public void BarStates_ShowCompleted() { _barStates.StateMachine.SendEvent("showCompleted"); }
		public void BarStates_ShowProgressionBar() { _barStates.StateMachine.SendEvent("showProgressionBar"); }
		public void BarStates_ShowClaim() { _barStates.StateMachine.SendEvent("showClaim"); }
		public void BarStates_DoneToClaim() { _barStates.StateMachine.SendEvent("doneToClaim"); }
		public void BarStates_ShowTimer() { _barStates.StateMachine.SendEvent("showTimer"); }
		public void BarStates_ClaimPressed() { _barStates.StateMachine.SendEvent("claimPressed"); }
		public void GroupAmountStates_Quantity() { _groupAmountStates.StateMachine.SendEvent("quantity"); }
		public void GroupAmountStates_Percent() { _groupAmountStates.StateMachine.SendEvent("percent"); }
		public void StatesClaim_Hide() { _statesClaim.StateMachine.SendEvent("hide"); }
		public void StatesClaim_Show() { _statesClaim.StateMachine.SendEvent("show"); }
		public void ClaimBtn_Up() { _claimBtn.StateMachine.SendEvent("up"); }
		public void IconBtnStates_EnableBtn() { _iconBtnStates.StateMachine.SendEvent("enableBtn"); }
		public void IconBtnStates_EnableBtnDefault() { _iconBtnStates.StateMachine.SendEvent("enableBtnDefault"); }
		public void IconBtnStates_DisableBtn() { _iconBtnStates.StateMachine.SendEvent("disableBtn"); }
		public void IconBtn_Up() { _iconBtn.StateMachine.SendEvent("up"); }
		public void SoundMove_Default() { _soundMove.StateMachine.SendEvent("default"); }
		public void SoundMove_Play() { _soundMove.StateMachine.SendEvent("play"); }
		public void SoundsAll_On() { _soundsAll.StateMachine.SendEvent("on"); }
		public void SoundsAll_Off() { _soundsAll.StateMachine.SendEvent("off"); }
		#endregion

		#region States
		/// <summary>
		/// One constant per distinct event string, so names shared by several nodes, such as Hide,
		/// Default and Up, appear only once. The methods above repeat these literals, so any change
		/// must be made in both places.
		/// </summary>
		public static class States
		{
			public const string Default = "default";
			public const string MoveOut = "moveOut";
			public const string MoveIn = "moveIn";
			public const string DefaultOut = "defaultOut";
			public const string Hide = "hide";
			public const string Intro = "intro";
			public const string Show = "show";
			public const string Outro = "outro";
			public const string HideToaster = "hideToaster";
			public const string ToasterIntro = "toasterIntro";
			public const string ToasterStatic = "toasterStatic";
			public const string ToasterOutro = "toasterOutro";
			public const string TextHide = "textHide";
			public const string TextStatic = "textStatic";
			public const string TextIntro = "textIntro";
			public const string TextOutro = "textOutro";
			public const string MissionText = "missionText";
			public const string DoneMessage = "doneMessage";
			public const string PreparingMission = "preparingMission";
			public const string NewMission = "newMission";
			public const string TryAgainIntro = "tryAgainIntro";
			public const string TryAgainOutro = "tryAgainOutro";
			public const string BtnHide = "btnHide";
			public const string BtnStatic = "btnStatic";
			public const string BtnIntro = "btnIntro";
			public const string BtnOutro = "btnOutro";
			public const string BtnAnimSwapOutro = "btnAnimSwapOutro";
			public const string BtnAnimSwapIntro = "btnAnimSwapIntro";
			public const string OneBtn = "oneBtn";
			public const string TwoBtn = "twoBtn";
			public const string GoQuestsBtn = "goQuestsBtn";
			public const string Up = "up";
			public const string AnimSpinIntro = "animSpinIntro";
			public const string AnimSpinOutro = "animSpinOutro";
			public const string Static = "static";
			public const string HideBar = "hideBar";
			public const string ShowDone = "showDone";
			public const string ShowDoneStatic = "showDoneStatic";
			public const string ShowCompleted = "showCompleted";
			public const string ShowProgressionBar = "showProgressionBar";
			public const string ShowClaim = "showClaim";
			public const string DoneToClaim = "doneToClaim";
			public const string ShowTimer = "showTimer";
			public const string ClaimPressed = "claimPressed";
			public const string Quantity = "quantity";
			public const string Percent = "percent";
			public const string EnableBtn = "enableBtn";
			public const string EnableBtnDefault = "enableBtnDefault";
			public const string DisableBtn = "disableBtn";
			public const string Play = "play";
			public const string On = "on";
			public const string Off = "off";
		}
		#endregion
		
		#region Overrides
		/// <summary>
		/// Order matters: each lookup searches below a parent found on an earlier line. For
		/// example, _toasterStates is searched under _questIconStates, which in turn is searched
		/// under _stateMoveIndicators. Only _stateMoveIndicators and _soundsAll are looked up from
		/// the scene root.
		/// </summary>
		protected override void InitializeComponents()
		{
			_stateMoveIndicators = _sceneObject.FindById<ControlNode>("stateMoveIndicators");
			_soundsAll = _sceneObject.FindById<ControlNode>("soundsAll");
			_questIconStates = _stateMoveIndicators.FindById<ControlNode>("questIconStates");
			_soundMove = _stateMoveIndicators.FindById<ControlNode>("soundMove");
			_questWTHolder = _questIconStates.FindById<ContainerNode>("questWTHolder");
			_toasterStates = _questIconStates.FindById<ControlNode>("toasterStates");
			_holderIcon = _questIconStates.FindById<ContainerNode>("holderIcon");
			_defaultHolderIcon = _questIconStates.FindById<ControlNode>("defaultHolderIcon");
			_barStates = _questIconStates.FindById<ControlNode>("barStates");
			_tag = _questIconStates.FindById<RenderStatesNode>("tag");
			_statesClaim = _questIconStates.FindById<ControlNode>("statesClaim");
			_iconBtnStates = _questIconStates.FindById<ControlNode>("iconBtnStates");
			// From here on, the searches reach the second and third levels (toaster children, bar
			// children, button holders), so the parent lines above must stay ahead of these.
			_textAnimStates = _toasterStates.FindById<ControlNode>("textAnimStates");
			_btnAnimStates = _toasterStates.FindById<ControlNode>("btnAnimStates");
			_spinsLeft = _toasterStates.FindById<ControlNode>("spinsLeft");
			_progressbar = _barStates.FindById<ProgressBarNode>("progressbar");
			_groupAmountStates = _barStates.FindById<ControlNode>("groupAmountStates");
			_timer = _barStates.FindById<ContainerNode>("timer");
			_claimBtn = _statesClaim.FindById<ButtonNode>("claimBtn");
			_iconBtn = _iconBtnStates.FindById<ButtonNode>("iconBtn");
			_stateTextToaster = _textAnimStates.FindById<ControlNode>("stateTextToaster");
			_statesBtnToaster = _btnAnimStates.FindById<ControlNode>("statesBtnToaster");
			_textSpinsLeft = _spinsLeft.FindById<BitmapTextNode>("textSpinsLeft");
			_amountRequired = _groupAmountStates.FindById<BitmapTextNode>("amountRequired");
			_amountGained = _groupAmountStates.FindById<BitmapTextNode>("amountGained");
			_amountPercent = _groupAmountStates.FindById<BitmapTextNode>("amountPercent");
			// The three timer digits are looked up only under _timer, so text nodes with the same
			// ids elsewhere in the scene are not picked up.
			_seconds = _timer.FindById<BitmapTextNode>("seconds");
			_minutes = _timer.FindById<BitmapTextNode>("minutes");
			_hours = _timer.FindById<BitmapTextNode>("hours");
			_missionTxt = _stateTextToaster.FindById<MultilineBitmapTextNode>("missionTxt");
			_toDailyBtn = _statesBtnToaster.FindById<ButtonNode>("toDailyBtn");
			_goBtn = _statesBtnToaster.FindById<ButtonNode>("goBtn");
			_questBtn = _statesBtnToaster.FindById<ButtonNode>("questBtn");

			// The base call comes last, so any base logic that reads IconHolder, Progressbar or
			// the other overridden properties finds their fields already assigned.
			base.InitializeComponents();
		}
		#endregion
	}
}
