/*
 * Drives the level-up toaster scene object: it looks up its text and state nodes once, fills in
 * the level and reward amounts, and plays show, hide and panel-switch transitions. The callers'
 * setters only write text or pick a panel, so the text is best set before ShowAsync or
 * ToasterStates_Show runs.
 */
using Monosyne.Components;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Containers;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Renderers;
using Slots.Common.Screen;
using ZALVETIA.Common.UserInterface.Popups;
using Monosyne.Fsm;
using System.Threading.Tasks;
using System.Threading;
using Slots.Common.Utils;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UserInterface.Popups.LevelUp
{
	[DynamicSceneResource("LevelUp/Toaster/levelUpToaster{Regular}{Landscape}.object", AsyncStates.Disabled)]
	public class LevelUpToasterUiControl : UiControl, ILevelUpToaster
	{
		/// <summary>
		/// Event names sent to the state machines of the toasterStates node (Show, Hide) and the
		/// coins_txt node (StatusPoints, Coins).
		/// </summary>
		public static class States
		{
			public const string Show = "show";
			public const string Hide = "hide";
			public const string StatusPoints = "status_points";
			public const string Coins = "coins";
		}
		protected ControlNode _toasterStates;
		protected ContainerNode _star_txt;
		protected ControlNode _coins_txt;
		protected BitmapTextNode _level_txt;
		protected ContainerNode _status_points;
		protected ContainerNode _coins;
		protected BitmapTextNode _st_txt;
		protected BitmapTextNode _status_pointscoins_txt;
		protected BitmapTextNode _coinscoins_txt;
		public UiControl ToasterControl { get { return this; } }

		public LevelUpToasterUiControl(AbstractNode node)
			: base(node)
		{
		}

		public void SetLevel(int level)
		{
			_level_txt.TextRenderer.Text = level.ToCommaSeparatedString();
		}

		public void SetCoins(long coins)
		{
			// Below ten million the full number is shown with commas (9,999,999 gives
			// "9,999,999"); from 10,000,000 upward ToShortNotation is used.
			string formatString = coins < 10000000 ? coins.ToCommaSeparatedString() : coins.ToShortNotation();
			// The same string goes to both coin labels, so the amount is right whichever coins_txt
			// panel is active.
			_coinscoins_txt.TextRenderer.Text = formatString;
			_status_pointscoins_txt.TextRenderer.Text = formatString;
		}

		public void SetStatusPoints(long statusPoints, bool trsEnabled)
		{
			// The flag picks the coins_txt panel; the status-point text is written only when that
			// panel is shown and is left unchanged otherwise.
			if (trsEnabled)
			{
				CoinsTxt_StatusPoints();
				_st_txt.TextRenderer.Text = statusPoints.ToString();
			}
			else
			{
				CoinsTxt_Coins();
			}
		}

		/// <summary>
		/// Unlike ToasterStates_Show, this posts the event and returns a task the caller can await
		/// or cancel through the token.
		/// </summary>
		public Task ShowAsync(CancellationToken token)
		{
			return _toasterStates.PostStateMachineEventAsync(States.Show, token);
		}

		public void ToasterStates_Show()
		{
			_toasterStates.StateMachine.SendEvent(States.Show);
		}

		public void ToasterStates_Hide()
		{
			_toasterStates.StateMachine.SendEvent(States.Hide);
		}

		public void CoinsTxt_StatusPoints()
		{
			_coins_txt.StateMachine.SendEvent(States.StatusPoints);
		}

		public void CoinsTxt_Coins()
		{
			_coins_txt.StateMachine.SendEvent(States.Coins);
		}
			
		/// <summary>
		/// Parents are found before their children because each child is searched inside its parent
		/// node, and all fields are set before base.InitializeComponents runs.
		/// </summary>
		protected override void InitializeComponents()
		{
			_toasterStates = _sceneObject.FindById<ControlNode>("toasterStates");
			_star_txt = _toasterStates.FindById<ContainerNode>("star_txt");
			_coins_txt = _toasterStates.FindById<ControlNode>("coins_txt");
			_level_txt = _star_txt.FindById<BitmapTextNode>("level_txt");
			_status_points = _coins_txt.FindById<ContainerNode>("status_points");
			_coins = _coins_txt.FindById<ContainerNode>("coins");
			_st_txt = _status_points.FindById<BitmapTextNode>("st_txt");
			// Three nodes share the id "coins_txt"; only the node searched (_toasterStates,
			// _status_points or _coins) tells them apart.
			_status_pointscoins_txt = _status_points.FindById<BitmapTextNode>("coins_txt");
			_coinscoins_txt = _coins.FindById<BitmapTextNode>("coins_txt");

			base.InitializeComponents();
		}
	}
}
