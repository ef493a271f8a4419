/*
 * Drives a welcome popup that has a countdown, by sending named events to state machines on nodes
 * that InitializeComponents looks up. The overridden properties hand the hours, minutes and
 * seconds text nodes to the timer base, and the lets-go button's click is exposed as an event.
 * Intro, outro and sound transitions are either sent directly or posted as awaitable, cancellable
 * tasks.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.CashbackLulu
{
	[SceneResource("CashbackLulu/Popup/welcome.object")]
	public class LuluWelcomePopup : UiControlWithTimerBase
	{
		/// <summary>
		/// These return null until InitializeComponents has assigned the text nodes.
		/// </summary>
		protected override AbstractTextRendererNode TimerHours => _hours;
		protected override AbstractTextRendererNode TimerMinutes => _minutes;
		protected override AbstractTextRendererNode TimerSeconds => _seconds;

		/// <summary>
		/// Forwards subscriptions straight to the button, so _letsGoBtn must be assigned by
		/// InitializeComponents before anyone subscribes.
		/// </summary>
		public event Action LetsGoButtonClicked
		{
			add => _letsGoBtn.Clicked += value;
			remove => _letsGoBtn.Clicked -= value;
		}

		#region States
		public static class States
		{
			public const string Empty   = "empty";
			public const string Intro   = "intro";
			public const string Static  = "static";
			public const string Outro   = "outro";
			public const string Up      = "up";
			public const string NoSound = "noSound";
			public const string YesSound = "yesSound";
		}
		#endregion

		#region Components
		protected ControlNode        _welcome;
		protected ControlNode        _welcomeAnimStates;
		protected RenderStatesNode   _welcomeTimer;
		protected ButtonNode         _letsGoBtn;
		protected ControlNode        _letsGoBtnSound;
		protected MultilineBitmapTextNode _seconds;
		protected MultilineBitmapTextNode _minutes;
		protected MultilineBitmapTextNode _hours;
		#endregion

		#region Constructors
		public LuluWelcomePopup(AbstractNode rootNode)
			: base(rootNode)
		{
		}
		#endregion
		#region Public
		public void ShowWelcomePopup()
		{
			WelcomeAnimStates_Intro();
		}

		/// <summary>
		/// Posts the yesSound event with the caller's token and returns its task.
		/// LetsGoBtnSound_YesSound sends the same event with no task or token.
		/// </summary>
		public Task PlayLetsGoSound(CancellationToken cancellationToken)
		{
			return _letsGoBtnSound.PostStateMachineEventAsync(States.YesSound, cancellationToken);
		}
		
		/// <summary>
		/// Awaitable, cancellable counterpart of WelcomeAnimStates_Outro, posting the same outro
		/// event to the same node.
		/// </summary>
		public Task WelcomeOutro(CancellationToken cancellationToken)
		{
			return _welcomeAnimStates.PostStateMachineEventAsync(States.Outro, cancellationToken);
		}
		#endregion

		#region Fsm control
		public void WelcomeAnimStates_Empty()
		{
			_welcomeAnimStates.StateMachine.SendEvent(States.Empty);
		}

		public void WelcomeAnimStates_Intro()
		{
			_welcomeAnimStates.StateMachine.SendEvent(States.Intro);
		}

		public void WelcomeAnimStates_Static()
		{
			_welcomeAnimStates.StateMachine.SendEvent(States.Static);
		}

		public void WelcomeAnimStates_Outro()
		{
			_welcomeAnimStates.StateMachine.SendEvent(States.Outro);
		}

		public void LetsGoBtn_Up()
		{
			_letsGoBtn.StateMachine.SendEvent(States.Up);
		}

		public void LetsGoBtnSound_NoSound()
		{
			_letsGoBtnSound.StateMachine.SendEvent(States.NoSound);
		}

		public void LetsGoBtnSound_YesSound()
		{
			_letsGoBtnSound.StateMachine.SendEvent(States.YesSound);
		}

		protected override void InitializeComponents()
		{
			// _welcome serves only as the starting point for lookups. The other nodes sit under
			// welcomeAnimStates, and the three timer text nodes sit under welcomeTimer, so the
			// scene must nest its ids this way.
			_welcome = _sceneObject.FindById<ControlNode>("welcome");
			_welcomeAnimStates = _welcome.FindById<ControlNode>("welcomeAnimStates");
			_welcomeTimer = _welcomeAnimStates.FindById<RenderStatesNode>("welcomeTimer");
			_letsGoBtn = _welcomeAnimStates.FindById<ButtonNode>("letsGoBtn");
			_letsGoBtnSound = _welcomeAnimStates.FindById<ControlNode>("letsGoBtnSound");
			_seconds = _welcomeTimer.FindById<MultilineBitmapTextNode>("seconds");
			_minutes = _welcomeTimer.FindById<MultilineBitmapTextNode>("minutes");
			_hours = _welcomeTimer.FindById<MultilineBitmapTextNode>("hours");

			base.InitializeComponents();
		}
		#endregion
	}
}
