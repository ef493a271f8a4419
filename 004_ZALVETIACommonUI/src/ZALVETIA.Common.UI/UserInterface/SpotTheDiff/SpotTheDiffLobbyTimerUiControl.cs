/*
 * Shows a remaining time as text on a lobby timer and drives the timer's visibility and text
 * colour through named state-machine events. OnInitialize switches the timer on, and SetTimer
 * formats the text and turns it red under two hours.
 */
using System;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.SpotTheDiff
{
	[SceneResource("SpotTheDiff/LobbyScreen/timer.object", AsyncStates.Off)]
	public class SpotTheDiffLobbyTimerUiControl : UiControl
	{
		protected ControlNode _timerStates;
		protected ControlNode _timerTxtColors;
		protected BitmapTextNode _timerTxt;
		
		public SpotTheDiffLobbyTimerUiControl(AbstractNode rootNode) : base(rootNode) {}
		
		protected override void OnInitialize()
		{
			base.OnInitialize();
			
			TimerStates_On();
		}
		
		/// <summary>
		/// Exactly one day (24h) is not over 1 day, so it takes the hours branch as "24h:00m"; 1d
		/// 5h 30m gives "1d:05h", 3h 20m gives "03h:20m", and 45m 7s gives "45m:07s".
		/// </summary>
		private static string GetTimeFormat(TimeSpan timeSpan)
		{
			if (timeSpan.TotalDays > 1)
			{
				int days = (int)Math.Floor(timeSpan.TotalDays);
				return string.Format("{0}d:{1:00}h", days.ToString(), timeSpan.Hours);
			}

			if (timeSpan.TotalHours < 1)
			{
				return string.Format("{0:00}m:{1:00}s", timeSpan.Minutes, timeSpan.Seconds);
			}
			
			int hours = (int)Math.Floor(timeSpan.TotalHours);
			return string.Format("{0:00}h:{1:00}m", hours, timeSpan.Minutes);
		}
		
		public void SetTimer(TimeSpan timeSpan)
		{
			_timerTxt.TextRenderer.Text = GetTimeFormat(timeSpan);

			// Nothing here switches the colour back to normal once it has turned red.
			if (timeSpan.TotalHours < 2)
			{
				TimerTxtColors_Red();
			}			
		}
		
		public void TimerStates_Off()
		{
			_timerStates.StateMachine.SendEvent("off");
		}

		public void TimerStates_On()
		{
			_timerStates.StateMachine.SendEvent("on");
		}

		public void TimerTxtColors_Normal()
		{
			_timerTxtColors.StateMachine.SendEvent("normal");
		}

		public void TimerTxtColors_Red()
		{
			_timerTxtColors.StateMachine.SendEvent("red");
		}

		/// <summary>
		/// Each lookup searches inside the node found just before, so this order is needed.
		/// </summary>
		protected override void InitializeComponents()
		{
			_timerStates = _sceneObject.FindById<ControlNode>("timerStates");
			_timerTxtColors = _timerStates.FindById<ControlNode>("timerTxtColors");
			_timerTxt = _timerTxtColors.FindById<BitmapTextNode>("timerTxt");
			base.InitializeComponents();
		}

		public static class States
		{
			public const string Off = "off";
			public const string On = "on";
			public const string Normal = "normal";
			public const string Red = "red";
		}
	}
}
