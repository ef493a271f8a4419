/*
 * Drives the reel travelers widget in a sidebar. InitializeComponents finds named scene nodes
 * parent by parent, and OnInitialize relays the go-play and logo button clicks to the control's
 * own events. The public methods switch nested state machines between the progress bar, the
 * go-play button and the timer views. Progress is shown as "current/total" text plus a bar that
 * tweens forward and jumps backward. One Animator field holds any running tween; it is replaced on
 * each progress update and disposed with the control.
 */
using ZALVETIA.Common.Model.Utils;
using ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar;
using ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.ReelTravelers;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using System;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.ReelTravelers
{
	[SceneResource("WidgetSidebar/Widgets/reelTravelers.object", AsyncStates.Ready)]
public class ReelTravelersWidgetUiControl : WidgetUiControlBase
{
	#region Nested

	/// <summary>
	/// Event names sent to the logo, progress bar, button and timer state machines; Intro and
	/// Static, for example, go to both the logo machine and the progress bar machine.
	/// </summary>
	public static class States
	{
		public const string Defult = "defult";
		public const string Intro = "intro";
		public const string Static = "static";
		public const string IntroPortrait = "introPortrait";
		public const string OutroPortrait = "outroPortrait";
		public const string Up = "up";
		public const string DefaultLogo = "defaultLogo";
		public const string BoostLogo = "boostLogo";
		public const string Default = "default";
		public const string ProgressBar = "progressBar";
		public const string GoPlayButton = "goPlayButton";
		public const string Timer = "timer";
		public const string Time = "time";
		public const string Day = "day";
	}

	#endregion Nested

	#region Fields

	/// <summary>
	/// The tween started by SetProgress, or null if none has been started. It is disposed before
	/// each new update and in Dispose.
	/// </summary>
	private Monosyne.Animator _progressAnimator;

	protected ControlNode _heightWidget;

	protected ControlNode _logoStates;

	protected ControlNode _progressBarStates;

	protected ButtonNode _logoBtn;

	protected ControlNode _reelTravelersPbStates;

	protected ControlNode _logoBtnlogoStates;

	/// <summary>
	/// Container that the progress bar node is searched in.
	/// </summary>
	protected ContainerNode _pb;

	protected MultilineBitmapTextNode _reelTravelersProgresText;

	protected ButtonNode _goPlayBtn;

	protected ControlNode _timerStates;

	protected ContainerNode _logoHolder;

	protected ContainerNode _boostLogoHolder;

	protected ProgressBarNode _progressBar;

	protected BitmapTextNode _hour;

	protected BitmapTextNode _min;

	protected BitmapTextNode _sec;

	protected BitmapTextNode _dayText;

	protected MaskTextureNode _progressStates;

	#endregion Fields

	#region Properties

	/// <summary>
	/// Raised by the go-play button's click relay set up in OnInitialize; raising it with no
	/// subscribers does nothing.
	/// </summary>
	public event Action GoPlayCtaClick;

	public event Action LogoClick;

	public override Int32 WidgetHeight
	{
		get
		{
			return this._heightWidget.BoundingRect.Height;
		}
	}

	#endregion Properties

	#region Constructors

	public ReelTravelersWidgetUiControl(BoundsLayoutElementNode rootNode)
		: base(rootNode)
	{
	}

	#endregion Constructors

	#region Methods

	/// <summary>
	/// The buttons must already be assigned by InitializeComponents when this runs. The lambdas
	/// read the events at click time, so handlers added later still fire.
	/// </summary>
	protected override void OnInitialize()
	{
		base.OnInitialize();

		this._goPlayBtn.Clicked += () => this.GoPlayCtaClick?.Invoke();
		this._logoBtn.Clicked += () => this.LogoClick?.Invoke();
	}

	/// <summary>
	/// A null argument leaves that holder's current child in place, so either logo can be replaced
	/// on its own.
	/// </summary>
	public void SetLogoImages(WebImageNode logoImage, WebImageNode boostLogoImage)
	{
		if (logoImage != null)
		{
			this._logoHolder.SetSingleChild(logoImage);
		}

		if (boostLogoImage != null)
		{
			this._boostLogoHolder.SetSingleChild(boostLogoImage);
		}
	}

	public void SetGoAndPlay()
	{
		this.ReelTravelersPbStates_GoPlayButton();
	}

	/// <summary>
	/// When current equals total, it shows the go-play button and returns, leaving the text and the
	/// bar untouched. Otherwise it shows the bar, writes "current/total" and stops any running
	/// tween. If the bar is below current, it tweens over 1500 from the bar's value to current:
	/// with the bar at 2, SetProgress(5, 10) shows "5/10" and animates from 2 to 5. An equal or
	/// lower target, such as SetProgress(3, 10) with the bar at 5, is drawn at once.
	/// </summary>
	public void SetProgress(Int32 current, Int32 total)
	{
		if (current == total)
		{
			this.ReelTravelersPbStates_GoPlayButton();
			return;
		}

		this.ReelTravelersPbStates_ProgressBar();
		this._reelTravelersProgresText.TextRenderer.Text = $"{current}/{total}";
		this._progressAnimator?.Dispose();

		if (this._progressBar.Numeric.Value < current)
		{
			this._progressAnimator = new Monosyne.Animator(this.FramePulse);
			this._progressAnimator.LinearInterpolation(1500, this._progressBar.Numeric.Value, current, f => this.RenderProgress(f, total));

			return;
		}

		this.RenderProgress(current, total);
	}

	/// <summary>
	/// Passes 0, the value and total to the bar's numeric model in one call. The tween calls this
	/// on each frame, and SetProgress calls it once for updates that don't move forward.
	/// </summary>
	private void RenderProgress(Single current, Int32 total)
	{
		this._progressBar.Numeric.SetValues(0, current, total);
	}

	public void UpdateBoosterTime(TimeSpan time)
	{
		// Hours are TotalHours rounded down and padded to two digits, so whole days roll into
		// hours: 1 day 3 h 4 min 7 s gives 27, 04 and 07. The mm and ss formats give the 0 to 59
		// components.
		this._hour.TextRenderer.Text = $"{Math.Floor(time.TotalHours):00}";
		this._min.TextRenderer.Text = $"{time:mm}";
		this._sec.TextRenderer.Text = $"{time:ss}";
	}

	/// <summary>
	/// Switches the pb machine to the timer view, then the timer machine to the time layout instead
	/// of the day layout.
	/// </summary>
	public void SetTimer()
	{
		this.ReelTravelersPbStates_Timer();
		this.TimerStates_Time();
	}

	protected override void Dispose(Boolean disposing)
	{
		// Disposes the tween first, so it stops calling RenderProgress before the base disposal
		// runs.
		this._progressAnimator?.Dispose();
		base.Dispose(disposing);
	}

	//----------------------------------------------
	public void LogoStates_Defult()
	{
		// Each helper from here on sends one event to one machine and returns without waiting for
		// the transition.
		this._logoStates.StateMachine.SendEvent(States.Defult);
	}

	public void LogoStates_Intro()
	{
		this._logoStates.StateMachine.SendEvent(States.Intro);
	}

	public void LogoStates_Static()
	{
		this._logoStates.StateMachine.SendEvent(States.Static);
	}

	public void LogoStates_IntroPortrait()
	{
		this._logoStates.StateMachine.SendEvent(States.IntroPortrait);
	}

	public void LogoStates_OutroPortrait()
	{
		this._logoStates.StateMachine.SendEvent(States.OutroPortrait);
	}

	//----------------------------------------------
	public void LogoBtn_Up()
	{
		this._logoBtn.StateMachine.SendEvent(States.Up);
	}

	public void LogoBtnlogoStates_DefaultLogo()
	{
		this._logoBtnlogoStates.StateMachine.SendEvent(States.DefaultLogo);
	}

	public void LogoBtnlogoStates_BoostLogo()
	{
		this._logoBtnlogoStates.StateMachine.SendEvent(States.BoostLogo);
	}

	//----------------------------------------------
	public void ProgressBarStates_Default()
	{
		this._progressBarStates.StateMachine.SendEvent(States.Default);
	}

	public void ProgressBarStates_Intro()
	{
		this._progressBarStates.StateMachine.SendEvent(States.Intro);
	}

	public void ProgressBarStates_Static()
	{
		this._progressBarStates.StateMachine.SendEvent(States.Static);
	}

	public void ProgressBarStates_IntroPortrait()
	{
		this._progressBarStates.StateMachine.SendEvent(States.IntroPortrait);
	}

	public void ProgressBarStates_OutroPortrait()
	{
		this._progressBarStates.StateMachine.SendEvent(States.OutroPortrait);
	}

	//----------------------------------------------
	public void ReelTravelersPbStates_Default()
	{
		this._reelTravelersPbStates.StateMachine.SendEvent(States.Default);
	}

	public void ReelTravelersPbStates_ProgressBar()
	{
		this._reelTravelersPbStates.StateMachine.SendEvent(States.ProgressBar);
	}

	public void ReelTravelersPbStates_GoPlayButton()
	{
		this._reelTravelersPbStates.StateMachine.SendEvent(States.GoPlayButton);
	}

	public void ReelTravelersPbStates_Timer()
	{
		this._reelTravelersPbStates.StateMachine.SendEvent(States.Timer);
	}

	//----------------------------------------------
	public void GoPlayBtn_Up()
	{
		this._goPlayBtn.StateMachine.SendEvent(States.Up);
	}

	//----------------------------------------------
	public void TimerStates_Time()
	{
		this._timerStates.StateMachine.SendEvent(States.Time);
	}

	public void TimerStates_Day()
	{
		this._timerStates.StateMachine.SendEvent(States.Day);
	}

	//----------------------------------------------
	protected override void InitializeComponents()
	{
		// Parents are found before the children searched inside them. The id logoStates is
		// searched twice: from the scene object for _logoStates, and from the logo button for
		// _logoBtnlogoStates.
		this._heightWidget = this._sceneObject.FindById<ControlNode>("heightWidget");
		this._logoStates = this._sceneObject.FindById<ControlNode>("logoStates");
		this._progressBarStates = this._sceneObject.FindById<ControlNode>("progressBarStates");

		this._logoBtn = this._logoStates.FindById<ButtonNode>("logoBtn");

		this._reelTravelersPbStates = this._progressBarStates.FindById<ControlNode>("reelTravelersPbStates");

		this._logoBtnlogoStates = this._logoBtn.FindById<ControlNode>("logoStates");

		this._pb = this._reelTravelersPbStates.FindById<ContainerNode>("pb");
		this._reelTravelersProgresText = this._reelTravelersPbStates.FindById<MultilineBitmapTextNode>("reelTravelersProgresText");
		this._goPlayBtn = this._reelTravelersPbStates.FindById<ButtonNode>("goPlayBtn");
		this._timerStates = this._reelTravelersPbStates.FindById<ControlNode>("timerStates");

		this._logoHolder = this._logoBtnlogoStates.FindById<ContainerNode>("logoHolder");
		this._boostLogoHolder = this._logoBtnlogoStates.FindById<ContainerNode>("boostLogoHolder");

		this._progressBar = this._pb.FindById<ProgressBarNode>("progressBar");

		this._hour = this._timerStates.FindById<BitmapTextNode>("hour");
		this._min = this._timerStates.FindById<BitmapTextNode>("min");
		this._sec = this._timerStates.FindById<BitmapTextNode>("sec");
		this._dayText = this._timerStates.FindById<BitmapTextNode>("dayText");

		this._progressStates = this._progressBar.FindById<MaskTextureNode>("progressStates");

		// The base initialization runs only after every field is assigned.
		base.InitializeComponents();
	}

	#endregion Methods
}
}
