/*
 * View for the jackpot popup, bound to its scene resource. It closes on its own after three
 * seconds and ignores touches. It exposes methods that send state events to the popup scene or to
 * its characters node, and one that writes the win amount text. Node references are looked up in
 * InitializeComponents, and every setter depends on that having run first.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using System;

namespace TelmeRia.Slot.Slot.Slot309.Jackpot
{
	[SceneResource("game309/slot/popups/jackpot/scene.object", AsyncStates.Immediately)]
	public class Slot309JackpotPopupUiControl : AutoClosePopupV3Layout<Unit>
	{
		/// <summary>
		/// These strings are the events a caller can pass to SetState, and the Characters methods
		/// send the same strings to the characters node.
		/// </summary>
		public static class States
		{
			public const string Win0 = "win_0";
			public const string Win1 = "win_1";
			public const string Win2 = "win_2";
			public const string Win3 = "win_3";
			public const string Win4 = "win_4";
			public const string Win5 = "win_5";
			public const string Win6 = "win_6";
			public const string Win7 = "win_7";
		}

		protected override bool IsCloseByTouch => false;

		/// <summary>
		/// 3000 milliseconds, so the popup closes three seconds after it opens.
		/// </summary>
		protected override TimeSpan AutoCloseTime { get; } = TimeSpan.FromMilliseconds(3000.0);

		/// <summary>
		/// Stays null until InitializeComponents runs, and the null-forgiving uses below assume it
		/// has been called.
		/// </summary>
		protected ControlNode? _characters;

		protected BitmapTextNode? _totalWin_text;

		public Slot309JackpotPopupUiControl(ContainerNode node) : base(node)
		{
		}

		public void SetState(string state)
		{
			// Posts to the popup's own scene object, unlike the Characters methods, which target
			// the characters node's state machine.
			_sceneObject.PostStateMachineEvent(state);
		}

		public void SetWinAmount(double winAmount)
		{
			// Formats the amount with the comma-separated string extension before assigning it to
			// the text renderer.
			_totalWin_text!.TextRenderer.Text = winAmount.ToCommaSeparatedString();
		}

		public void Characters_Win0()
		{
			_characters!.StateMachine.SendEvent("win_0");
		}

		public void Characters_Win1()
		{
			_characters!.StateMachine.SendEvent("win_1");
		}

		public void Characters_Win2()
		{
			_characters!.StateMachine.SendEvent("win_2");
		}

		public void Characters_Win3()
		{
			_characters!.StateMachine.SendEvent("win_3");
		}

		public void Characters_Win4()
		{
			_characters!.StateMachine.SendEvent("win_4");
		}

		public void Characters_Win5()
		{
			_characters!.StateMachine.SendEvent("win_5");
		}

		public void Characters_Win6()
		{
			_characters!.StateMachine.SendEvent("win_6");
		}

		public void Characters_Win7()
		{
			_characters!.StateMachine.SendEvent("win_7");
		}

		protected override void InitializeComponents()
		{
			// The fields are assigned before the base initialization runs, so both lookups are
			// done by the time base.InitializeComponents is called.
			_characters = _sceneObject.FindById<ControlNode>("characters");
			_totalWin_text = _sceneObject.FindById<BitmapTextNode>("totalWin_text");
			base.InitializeComponents();
		}
	}
}
