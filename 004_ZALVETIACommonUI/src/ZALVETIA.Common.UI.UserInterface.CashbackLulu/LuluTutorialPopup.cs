/*
 * Drives a tutorial popup loaded from a scene resource by sending named events to state machines
 * on three nodes that InitializeComponents looks up. StartTutorial shows the close button and
 * plays the intro. CloseTutorial posts both outro events and returns a single task for the pair. A
 * close-button click and back navigation both reach CloseTutorialClicked handlers.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.Model.CashbackLulu;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.CashbackLulu
{
	[SceneResource("CashbackLulu/Tutorial/scene.object")]
	public class LuluTutorialPopup : PopupV3Layout<LuluPopupScreenResult>
	{
		/// <summary>
		/// These strings are sent as event names to the state machines of the scene nodes.
		/// </summary>
		public static class States
		{
			public const string Hide                = "hide";
			public const string Intro               = "intro";
			public const string Static              = "static";
			public const string Outro               = "outro";
			public const string HideCloseBtn        = "hideCloseBtn";
			public const string ShowCloseBtn        = "showCloseBtn";
			public const string StaticCloseBtn      = "staticCloseBtn";
			public const string OutroCloseBtn       = "outroCloseBtn";
			public const string Up                  = "up";
		}

		protected ControlNode _tutorialStates;
		protected ControlNode _closeBtnStates;
		protected ButtonNode _closeBtn;

		private event Action NavigatedBack;

		public LuluTutorialPopup(ContainerNode rootNode)
			: base(rootNode)
		{
		}

		/// <summary>
		/// Each handler is attached to both the button's Clicked and the back-navigation event, so
		/// it runs on either. Because this touches _closeBtn, subscribe only after
		/// InitializeComponents has run.
		/// </summary>
		public event Action CloseTutorialClicked
		{
			add
			{
				_closeBtn.Clicked += value;
				NavigatedBack += value;
			}
			remove
			{
				_closeBtn.Clicked -= value;
				NavigatedBack -= value;
			}
		}

		public void StartTutorial()
		{
			CloseBtnStates_ShowCloseBtn();
			TutorialStates_Intro();
		}

		/// <summary>
		/// Raises the back event for CloseTutorialClicked handlers, and returns true whether or not
		/// any handler is attached.
		/// </summary>
		public override bool OnNavigateBack()
		{
			NavigatedBack?.Invoke();

			return true;
		}

		/// <summary>
		/// Unlike the fire-and-forget methods below, this posts both outro events with the caller's
		/// token and returns a task that completes only when both posted tasks do.
		/// </summary>
		public Task CloseTutorial(CancellationToken cancellationToken)
		{
			var closeBtnTask = _closeBtnStates.PostStateMachineEventAsync(States.OutroCloseBtn, cancellationToken);
			var tutorialStatesTask = _tutorialStates.PostStateMachineEventAsync(States.Outro, cancellationToken);
			return Task.WhenAll(new[] { closeBtnTask, tutorialStatesTask });
		}

		#region Fsm control
		public void TutorialStates_Hide()
		{
			_tutorialStates.StateMachine.SendEvent(States.Hide);
		}

		public void TutorialStates_Intro()
		{
			_tutorialStates.StateMachine.SendEvent(States.Intro);
		}

		public void TutorialStates_Static()
		{
			_tutorialStates.StateMachine.SendEvent(States.Static);
		}

		public void TutorialStates_Outro()
		{
			_tutorialStates.StateMachine.SendEvent(States.Outro);
		}

		public void CloseBtnStates_HideCloseBtn()
		{
			_closeBtnStates.StateMachine.SendEvent(States.HideCloseBtn);
		}

		public void CloseBtnStates_ShowCloseBtn()
		{
			_closeBtnStates.StateMachine.SendEvent(States.ShowCloseBtn);
		}

		public void CloseBtnStates_StaticCloseBtn()
		{
			_closeBtnStates.StateMachine.SendEvent(States.StaticCloseBtn);
		}

		public void CloseBtnStates_OutroCloseBtn()
		{
			_closeBtnStates.StateMachine.SendEvent(States.OutroCloseBtn);
		}


		public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent(States.Up);
		}

		protected override void InitializeComponents()
		{
			// Each node is looked up inside the one found before it, so the ids must nest this way
			// in the scene. All three fields are set before base initialization runs.
			_tutorialStates = _sceneObject.FindById<ControlNode>("tutorialStates");
			_closeBtnStates = _tutorialStates.FindById<ControlNode>("closeBtnStates");
			_closeBtn = _closeBtnStates.FindById<ButtonNode>("closeBtn");

			base.InitializeComponents();
		}
		#endregion
	}
}
