/*
 * Drives the progressive chest widget in a sidebar. It finds named nodes in the loaded scene
 * object, then changes what is shown by sending string events to nested state machines: icon,
 * progress-bar animation, progress bar or claim button, meter segments, effects, timer and tip.
 * InitializeComponents must run before any other member, because every event accessor, state
 * helper and progress method reads the nodes it assigns. The Task-returning methods post an event
 * and return the task of that transition, while the void helpers send the event and return at
 * once. Segment events are picked by index from two lists built in OnInitialize.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.ProgressiveChest
{
	[DynamicSceneResource("{LantavexAscension}/Widgets/progressiveChest.object", AsyncStates.Ready)]
public class ProgressiveChestWidgetUiControl : WidgetUiControlBase
{
	#region Nested

	/// <summary>
	/// Event names sent to the nested state machines. One constant serves every machine that uses
	/// that name; Intro, for example, goes to both the icon machine and the progress-bar animation
	/// machine.
	/// </summary>
	public static class States
	{
		public const String Defult = "defult";
		public const String Intro = "intro";
		public const String Static = "static";
		public const String CompletedBar = "completedBar";
		public const String IntroPortrait = "introPortrait";
		public const String OutroPortrait = "outroPortrait";
		public const String CompletedBarPortrait = "completedBarPortrait";
		public const String Up = "up";
		public const String Default = "default";
		public const String ProgressBar = "progressBar";
		public const String ClaimButton = "claimButton";
		public const String Completed = "completed";
		public const String TipOff = "tipOff";
		public const String TipOn = "tipOn";
		public const String HideTimer = "hideTimer";
		public const String ShowTimer = "showTimer";
		public const String OffFx = "offFx";
		public const String OnFx = "onFx";
		public const String HideAnim = "hideAnim";
		public const String IntroAnim = "introAnim";
		public const String StaticAnim = "staticAnim";
		public const String OutroAnim = "outroAnim";
		public const String IntroAnimPortrait = "introAnimPortrait";
		public const String OutroAnimPortrait = "outroAnimPortrait";
		public const String Segment1 = "segment1";
		public const String Segment2 = "segment2";
		public const String Segment3 = "segment3";
		public const String Segment4 = "segment4";
		public const String Segment5 = "segment5";
		public const String Revert5 = "revert5";
		public const String Revert4 = "revert4";
		public const String Revert3 = "revert3";
		public const String Revert2 = "revert2";
		public const String Revert1 = "revert1";
		public const String FxOff = "fxOff";
		public const String FxOn = "fxOn";
	}

	#endregion Nested

	#region Fields

	/// <summary>
	/// Custom numeric format that pads to at least two digits, so 5 becomes "05" and 123 stays
	/// "123".
	/// </summary>
	private const String TimeUnitFormat = "0#";

	/// <summary>
	/// Duration given to the progress bar's animate action on every animated progress update.
	/// </summary>
	private const Int32 ProgressUpdateAnimationDuration = 500;

	/// <summary>
	/// Segment events by index: 0 is segment1 and 4 is segment5.
	/// </summary>
	private IList<String> _segmentStatesList;

	/// <summary>
	/// Revert events by index, shifted by one: 0 is revert2 and 3 is revert5, so this list has one
	/// entry fewer than the segment list.
	/// </summary>
	private IList<String> _revertStatesList;

	/// <summary>
	/// Node whose bounding rectangle height is reported as WidgetHeight.
	/// </summary>
	protected ControlNode _heightWidget;

	protected ControlNode _iconStates;

	protected ControlNode _pbAnimStates;

	protected ControlNode _meterAnimStates;

	protected ButtonNode _iconBtn;

	protected ControlNode _pbStates;

	protected ControlNode _segmentStates;

	protected ControlNode _fxStates;

	protected ContainerNode _iconHolder;

	protected ProgressBarNode _progressBar;

	/// <summary>
	/// Found by the id "sec", searched from pbStates. The timer's seconds text is the separate
	/// _timerStatessec field, which is searched from timerStates.
	/// </summary>
	protected BitmapTextNode _sec;

	protected ControlNode _timerStates;

	protected ControlNode _flyingFxStates;

	protected ButtonNode _pbBtn;

	protected ButtonNode _claimBtn;

	protected ControlNode _tipStates;

	protected BitmapTextNode _hour;

	protected BitmapTextNode _min;

	protected BitmapTextNode _timerStatessec;

	#endregion Fields

	#region Properties

	/// <summary>
	/// Exposes the bar node so callers can read or animate it directly.
	/// </summary>
	public ProgressBarNode ProgressBar => this._progressBar;

	/// <summary>
	/// The container inside the icon button that holds the chest visual.
	/// </summary>
	public ContainerNode ChestContainer => this._iconHolder;

	/// <summary>
	/// Forwards subscriptions to the icon button's Clicked event, so the handler list lives on the
	/// button. Subscribing before InitializeComponents has assigned the button throws
	/// NullReferenceException, and the same holds for the two events below.
	/// </summary>
	public event Action WidgetClicked
	{
		add {this._iconBtn.Clicked += value;}
		remove {this._iconBtn.Clicked -= value;}
	}

	public event Action ClaimClicked
	{
		add {this._claimBtn.Clicked += value;}
		remove {this._claimBtn.Clicked -= value;}
	}

	public event Action PbClicked
	{
		add {this._pbBtn.Clicked += value;}
		remove {this._pbBtn.Clicked -= value;}
	}

	/// <summary>
	/// Read from the height node each time it is asked for, so it follows layout changes.
	/// </summary>
	public override Int32 WidgetHeight
	{
		get
		{
			return this._heightWidget.BoundingRect.Height;
		}
	}

	#endregion Properties

	#region Constructors

	public ProgressiveChestWidgetUiControl(BoundsLayoutElementNode rootNode)
		: base(rootNode)
	{
	}

	#endregion Constructors

	#region Methods

	/// <summary>
	/// Builds the index-to-event lists that SetSegmentStateAsync reads.
	/// </summary>
	protected override void OnInitialize()
	{
		base.OnInitialize();
		this._segmentStatesList = new List<String>()
		{
			"segment1",
			"segment2",
			"segment3",
			"segment4",
			"segment5"
		};
		this._revertStatesList = new List<String>()
		{
			"revert2",
			"revert3",
			"revert4",
			"revert5"
		};
	}

	/// <summary>
	/// Posts outroPortrait to the icon machine, passes the token along and returns the task of that
	/// transition.
	/// </summary>
	public Task OutroWidgetPortraitAsync(CancellationToken cancellationToken)
	{
		return this._iconStates.PostStateMachineEventAsync("outroPortrait", cancellationToken);
	}

	public Task IntroWidgetPortraitAsync(CancellationToken cancellationToken)
	{
		return this._iconStates.PostStateMachineEventAsync("introPortrait", cancellationToken);
	}

	/// <summary>
	/// Writes the value straight to the bar's numeric model, with no tween and with no change to
	/// the tip state.
	/// </summary>
	public void SetProgressWithoutAnimation(Single value)
	{
		this._progressBar.Numeric.Value = value;
	}

	public Task CompleteMilestoneChestIconAsync(CancellationToken cancellationToken)
	{
		return this._iconStates.PostStateMachineEventAsync("completedBar", cancellationToken);
	}

	/// <summary>
	/// Builds a tween from the bar's current value to the target and turns the tip on before
	/// starting it, then returns the task of the running action. For example, with the bar at 0.2
	/// and a value of 0.6, the bar animates from 0.2 to 0.6. Nothing here turns the tip off again
	/// except TipStates_TipOff.
	/// </summary>
	public Task SetProgressAnimatedAsync(Single value)
	{
		AbstractAction action = this._progressBar.GetAnimateProgressBarValueAction(this._progressBar.Numeric.Value, value, ProgressiveChestWidgetUiControl.ProgressUpdateAnimationDuration);
		this.TipStates_TipOn();
		return this._progressBar.StartActionAsync(action);
	}

	public Task AnimateSparkleParticlesAsync(CancellationToken cancellationToken)
	{
		return this._fxStates.PostStateMachineEventAsync("fxOn", cancellationToken);
	}

	/// <summary>
	/// Picks the event list by direction. With betIncreased true, index 2 sends segment3; with
	/// false, index 2 sends revert4, because the revert list starts at revert2. An index above 4
	/// when going forward, or above 3 when reverting, throws ArgumentOutOfRangeException.
	/// </summary>
	public Task SetSegmentStateAsync(Int32 segmentIndex, Boolean betIncreased, CancellationToken cancellationToken)
	{
		if (betIncreased)
		{
			return this._segmentStates.PostStateMachineEventAsync(this._segmentStatesList[segmentIndex], cancellationToken);
		}
		else
		{
			return this._segmentStates.PostStateMachineEventAsync(this._revertStatesList[segmentIndex], cancellationToken);
		}
	}

	/// <summary>
	/// Does nothing unless claimButton is the current pb state. In that case it returns the pb
	/// machine to the progress bar and then replays the pb animation intro, in that order.
	/// </summary>
	public void HideClaimButton()
	{
		if (!this._pbStates.IsInState("claimButton"))
		{
			return;
		}
		this.PbStates_ProgressBar();
		this.PbAnimStates_Intro();
	}

	/// <summary>
	/// Hours come from TotalHours rounded down, so whole days roll into the hour field: 1 day 2 h 5
	/// min 9 s shows 26, 05 and 09. Minutes and seconds are the 0 to 59 components.
	/// </summary>
	public void SetTimerText(TimeSpan timeLeft)
	{
		this._hour.TextLineRenderer.Text = ((Int32)Math.Floor(timeLeft.TotalHours)).ToString(TimeUnitFormat);
		this._min.TextLineRenderer.Text = timeLeft.Minutes.ToString(TimeUnitFormat);
		this._timerStatessec.TextLineRenderer.Text = timeLeft.Seconds.ToString(TimeUnitFormat);
	}

	/// <summary>
	/// Sends showTimer only when the timer machine is not already in that state.
	/// </summary>
	public void ShowTimer()
	{
		if (!this._timerStates.IsInState("showTimer"))
		{
			this.TimerStates_ShowTimer();
		}
	}

	//----------------------------------------------
	public void IconStates_Defult()
	{
		// Each helper from here on sends one event to the machine named before the underscore and
		// returns without waiting for the transition.
		this._iconStates.StateMachine.SendEvent(States.Defult);
	}

	public void IconStates_Intro()
	{
		this._iconStates.StateMachine.SendEvent(States.Intro);
	}

	public void IconStates_Static()
	{
		this._iconStates.StateMachine.SendEvent(States.Static);
	}

	public void IconStates_CompletedBar()
	{
		this._iconStates.StateMachine.SendEvent(States.CompletedBar);
	}

	public void IconStates_IntroPortrait()
	{
		this._iconStates.StateMachine.SendEvent(States.IntroPortrait);
	}

	public void IconStates_OutroPortrait()
	{
		this._iconStates.StateMachine.SendEvent(States.OutroPortrait);
	}

	public void IconStates_CompletedBarPortrait()
	{
		this._iconStates.StateMachine.SendEvent(States.CompletedBarPortrait);
	}

	//----------------------------------------------
	public void IconBtn_Up()
	{
		this._iconBtn.StateMachine.SendEvent(States.Up);
	}

	//----------------------------------------------
	public void PbAnimStates_Default()
	{
		this._pbAnimStates.StateMachine.SendEvent(States.Default);
	}

	public void PbAnimStates_Intro()
	{
		this._pbAnimStates.StateMachine.SendEvent(States.Intro);
	}

	public void PbAnimStates_Static()
	{
		this._pbAnimStates.StateMachine.SendEvent(States.Static);
	}

	public void PbAnimStates_IntroPortrait()
	{
		this._pbAnimStates.StateMachine.SendEvent(States.IntroPortrait);
	}

	public void PbAnimStates_OutroPortrait()
	{
		this._pbAnimStates.StateMachine.SendEvent(States.OutroPortrait);
	}

	//----------------------------------------------
	public void PbStates_Default()
	{
		this._pbStates.StateMachine.SendEvent(States.Default);
	}

	public void PbStates_ProgressBar()
	{
		this._pbStates.StateMachine.SendEvent(States.ProgressBar);
	}

	public void PbStates_ClaimButton()
	{
		this._pbStates.StateMachine.SendEvent(States.ClaimButton);
	}

	public void PbStates_Completed()
	{
		this._pbStates.StateMachine.SendEvent(States.Completed);
	}

	//----------------------------------------------
	public void TipStates_TipOff()
	{
		this._tipStates.StateMachine.SendEvent(States.TipOff);
	}

	public void TipStates_TipOn()
	{
		this._tipStates.StateMachine.SendEvent(States.TipOn);
	}

	//----------------------------------------------
	public void TimerStates_HideTimer()
	{
		this._timerStates.StateMachine.SendEvent(States.HideTimer);
	}

	public void TimerStates_ShowTimer()
	{
		this._timerStates.StateMachine.SendEvent(States.ShowTimer);
	}

	//----------------------------------------------
	public void FlyingFxStates_OffFx()
	{
		this._flyingFxStates.StateMachine.SendEvent(States.OffFx);
	}

	public void FlyingFxStates_OnFx()
	{
		this._flyingFxStates.StateMachine.SendEvent(States.OnFx);
	}

	//----------------------------------------------
	public void PbBtn_Up()
	{
		this._pbBtn.StateMachine.SendEvent(States.Up);
	}

	//----------------------------------------------
	public void ClaimBtn_Up()
	{
		this._claimBtn.StateMachine.SendEvent(States.Up);
	}

	//----------------------------------------------
	public void MeterAnimStates_HideAnim()
	{
		this._meterAnimStates.StateMachine.SendEvent(States.HideAnim);
	}

	public void MeterAnimStates_IntroAnim()
	{
		this._meterAnimStates.StateMachine.SendEvent(States.IntroAnim);
	}

	public void MeterAnimStates_StaticAnim()
	{
		this._meterAnimStates.StateMachine.SendEvent(States.StaticAnim);
	}

	public void MeterAnimStates_OutroAnim()
	{
		this._meterAnimStates.StateMachine.SendEvent(States.OutroAnim);
	}

	public void MeterAnimStates_IntroAnimPortrait()
	{
		this._meterAnimStates.StateMachine.SendEvent(States.IntroAnimPortrait);
	}

	public void MeterAnimStates_OutroAnimPortrait()
	{
		this._meterAnimStates.StateMachine.SendEvent(States.OutroAnimPortrait);
	}

	//----------------------------------------------
	public void SegmentStates_Segment1()
	{
		this._segmentStates.StateMachine.SendEvent(States.Segment1);
	}

	public void SegmentStates_Segment2()
	{
		this._segmentStates.StateMachine.SendEvent(States.Segment2);
	}

	public void SegmentStates_Segment3()
	{
		this._segmentStates.StateMachine.SendEvent(States.Segment3);
	}

	public void SegmentStates_Segment4()
	{
		this._segmentStates.StateMachine.SendEvent(States.Segment4);
	}

	public void SegmentStates_Segment5()
	{
		this._segmentStates.StateMachine.SendEvent(States.Segment5);
	}

	public void SegmentStates_Revert5()
	{
		this._segmentStates.StateMachine.SendEvent(States.Revert5);
	}

	public void SegmentStates_Revert4()
	{
		this._segmentStates.StateMachine.SendEvent(States.Revert4);
	}

	public void SegmentStates_Revert3()
	{
		this._segmentStates.StateMachine.SendEvent(States.Revert3);
	}

	public void SegmentStates_Revert2()
	{
		this._segmentStates.StateMachine.SendEvent(States.Revert2);
	}

	public void SegmentStates_Revert1()
	{
		this._segmentStates.StateMachine.SendEvent(States.Revert1);
	}

	//----------------------------------------------
	public void FxStates_FxOff()
	{
		this._fxStates.StateMachine.SendEvent(States.FxOff);
	}

	public void FxStates_FxOn()
	{
		this._fxStates.StateMachine.SendEvent(States.FxOn);
	}

	//----------------------------------------------
	protected override void InitializeComponents()
	{
		// Lookups go parent before child, because each later search starts from a node found
		// earlier; pbStates, for example, is searched inside pbAnimStates.
		this._heightWidget = this._sceneObject.FindById<ControlNode>("heightWidget");
		this._iconStates = this._sceneObject.FindById<ControlNode>("iconStates");
		this._pbAnimStates = this._sceneObject.FindById<ControlNode>("pbAnimStates");
		this._meterAnimStates = this._sceneObject.FindById<ControlNode>("meterAnimStates");

		this._iconBtn = this._iconStates.FindById<ButtonNode>("iconBtn");

		this._pbStates = this._pbAnimStates.FindById<ControlNode>("pbStates");
		this._segmentStates = this._meterAnimStates.FindById<ControlNode>("segmentStates");
		this._fxStates = this._meterAnimStates.FindById<ControlNode>("fxStates");

		this._iconHolder = this._iconBtn.FindById<ContainerNode>("iconHolder");

		this._progressBar = this._pbStates.FindById<ProgressBarNode>("progressBar");
		this._sec = this._pbStates.FindById<BitmapTextNode>("sec");
		this._timerStates = this._pbStates.FindById<ControlNode>("timerStates");
		this._flyingFxStates = this._pbStates.FindById<ControlNode>("flyingFxStates");
		this._pbBtn = this._pbStates.FindById<ButtonNode>("pbBtn");
		this._claimBtn = this._pbStates.FindById<ButtonNode>("claimBtn");

		this._tipStates = this._progressBar.FindById<ControlNode>("tipStates");

		this._hour = this._timerStates.FindById<BitmapTextNode>("hour");
		this._min = this._timerStates.FindById<BitmapTextNode>("min");
		// Seconds text of the timer, searched inside timerStates.
		this._timerStatessec = this._timerStates.FindById<BitmapTextNode>("sec");

		// The base initialization runs only after every field is assigned.
		base.InitializeComponents();
	}

	#endregion Methods
}
}
