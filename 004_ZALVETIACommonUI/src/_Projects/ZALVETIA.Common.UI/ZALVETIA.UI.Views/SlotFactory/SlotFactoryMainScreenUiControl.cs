/*
 * Builds the main popup screen. It finds its child nodes under a single "popupAnim" root and
 * exposes the holder nodes so other code can attach the board, drop box, missions, character,
 * header and flying items. Close, info and auto-match clicks are forwarded from the button nodes
 * as events. The back navigation handler raises NavigatedBack. SetTime picks between a days/hours
 * layout and an hours/minutes layout of the timer node by the remaining time. The auto-match
 * methods switch the visibility of the auto-match group and the enabled state of its button
 * through their state machines.
 */
#region usings
using System;

using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;
#endregion

namespace ZALVETIA.Common.UI.UserInterface.SlotFactory
{
	[SceneResource("SlotFactory/MainScreen/scene.object")]
	public class SlotFactoryMainScreenUiControl : PopupV3Layout<Facebook.Common.Unit>
	{
		public static class States
		{
			public const string Up = "up";
			public const string Empty = "empty";
			public const string Show = "show";
			public const string Static = "static";
			public const string Disable = "disable";
			public const string DayHours = "dayHours";
			public const string Day = "day";
			public const string HoursMinutes = "hoursMinutes";
		}

		protected ControlNode _popupAnim;
		protected ControlNode _background;
		protected ControlNode _boardHolder;
		protected ButtonNode _closeBtn;
		protected ButtonNode _infoBtn;
		protected ControlNode _dropHolder;
		protected ControlNode _autoMatch;
		protected ControlNode _flyItemsPoint;
		protected ControlNode _timer;
		protected BitmapTextNode _boardText;
		protected ControlNode _characterHolder;
		protected ControlNode _missionsHolder;
		protected ControlNode _headerHolder;
		protected ControlNode _flyingHolder;
		protected ButtonNode _autoMatchBtn;
		protected BitmapTextNode _days;
		protected BitmapTextNode _hours;
		protected BitmapTextNode _day;
		protected BitmapTextNode _onlyDays;
		protected BitmapTextNode _timerHours;
		protected BitmapTextNode _timerMinutes;

		/// <summary>
		/// The holder properties return ControlNode fields as ContainerNode, so callers get a node
		/// to add children to, without the state machine API.
		/// </summary>
		public ContainerNode BoardHolder
		{
			get
			{
				return _boardHolder;
			}
		}

		public ContainerNode BackgroundHolder
		{
			get
			{
				return _background;
			}
		}

		public ContainerNode DropBoxHolder
		{
			get
			{
				return _dropHolder;
			}
		}

		public ContainerNode MissionHolder
		{
			get
			{
				return _missionsHolder;
			}
		}

		public ContainerNode CharacterHolder
		{
			get
			{
				return _characterHolder;
			}
		}

		public ContainerNode HeaderHolder
		{
			get
			{
				return _headerHolder;
			}
		}

		public ControlNode DropFlyingStart
		{
			get
			{
				return _flyItemsPoint;
			}
		}

		public ControlNode FlyingHolder
		{
			get
			{
				return _flyingHolder;
			}
		}

		/// <summary>
		/// Like the other click events here, this passes handlers straight to a button node's
		/// Clicked, so they stay attached to that node.
		/// </summary>
		public event Action CloseClicked
		{
			add
			{
				_closeBtn.Clicked += value;
			}
			remove
			{
				_closeBtn.Clicked -= value;
			}
		}

		public event Action InfoClicked
		{
			add
			{
				_infoBtn.Clicked += value;
			}
			remove
			{
				_infoBtn.Clicked -= value;
			}
		}

		public event Action MatchAllClicked
		{
			add
			{
				_autoMatchBtn.Clicked += value;
			}
			remove
			{
				_autoMatchBtn.Clicked -= value;
			}
		}

		public event Action NavigatedBack;

		public SlotFactoryMainScreenUiControl(ContainerNode node) : base(node)
		{
		}

		/// <summary>
		/// Two days or more uses the day layout: floor of TotalDays plus the Hours component, so 2
		/// days 5 hours 30 minutes shows "2" and "5". Less than that uses total hours and two-digit
		/// minutes, so 1 day 3 hours 7 minutes shows "27" and "07". Negative spans also take the
		/// second branch.
		/// </summary>
		public void SetTime(TimeSpan time)
		{
			if (time.TotalDays >= 2)
			{
				_days.TextRenderer.Text = string.Format("{0}", (int)Math.Floor(time.TotalDays));
				_hours.TextRenderer.Text = time.Hours.ToString();
				Timer_DayHours();
			}
			else
			{
				_timerHours.TextRenderer.Text = string.Format("{0}", (int)Math.Floor(time.TotalHours));
				_timerMinutes.TextRenderer.Text = string.Format("{0:D2}", time.Minutes);
				Timer_HoursMinutes();
			}
		}

		/// <summary>
		/// Sends Show only from the empty state, so calling this while the group is already shown
		/// does not send the event again.
		/// </summary>
		public void ShowAutoMatchButton()
		{
			if (_autoMatch.GetActiveStateId() == States.Empty)
			{
				AutoMatch_Show();
			}
		}

		public void HideAutoMatchButton()
		{
			AutoMatch_Empty();
		}

		/// <summary>
		/// Changes only the button's state, "up" or "disable"; whether the auto-match group is
		/// visible is handled by Show/HideAutoMatchButton.
		/// </summary>
		public void UpdateAutoMatchState(bool enableBtn)
		{
			if (enableBtn)
			{
				AutoMatchBtn_Up();
			}
			else
			{
				AutoMatchBtn_Disable();
			}
		}

		/// <summary>
		/// Formats as current over total, for example level 3 of 10 gives "3/10"; the numbers are
		/// not checked against each other.
		/// </summary>
		public void SetBoardInfo(int currentBoardLevel, int numberOfBoards)
		{
			_boardText.ChangeText(string.Format("{0}/{1}", currentBoardLevel, numberOfBoards));
		}

		/// <summary>
		/// Always returns true, even when no handler is subscribed to NavigatedBack.
		/// </summary>
		public override bool OnNavigateBack()
		{
			NavigatedBack?.Invoke();
			return true;
		}

		public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent(States.Up);
		}

		public void InfoBtn_Up()
		{
			_infoBtn.StateMachine.SendEvent(States.Up);
		}

		public void AutoMatch_Empty()
		{
			_autoMatch.StateMachine.SendEvent(States.Empty);
		}

		public void AutoMatch_Show()
		{
			_autoMatch.StateMachine.SendEvent(States.Show);
		}

		public void AutoMatch_Static()
		{
			_autoMatch.StateMachine.SendEvent(States.Static);
		}

		public void AutoMatchBtn_Up()
		{
			_autoMatchBtn.StateMachine.SendEvent(States.Up);
		}

		public void AutoMatchBtn_Disable()
		{
			_autoMatchBtn.StateMachine.SendEvent(States.Disable);
		}

		public void Timer_DayHours()
		{
			_timer.StateMachine.SendEvent(States.DayHours);
		}

		public void Timer_Day()
		{
			_timer.StateMachine.SendEvent(States.Day);
		}

		public void Timer_HoursMinutes()
		{
			_timer.StateMachine.SendEvent(States.HoursMinutes);
		}

		/// <summary>
		/// Every node is searched under popupAnim except the auto-match button and the timer texts.
		/// Those are searched inside _autoMatch and _timer, so those two fields must be assigned
		/// first.
		/// </summary>
		protected override void InitializeComponents()
		{
			_popupAnim = _sceneObject.FindById<ControlNode>("popupAnim");
			_background = _popupAnim.FindById<ControlNode>("background");
			_boardHolder = _popupAnim.FindById<ControlNode>("boardHolder");
			_closeBtn = _popupAnim.FindById<ButtonNode>("closeBtn");
			_infoBtn = _popupAnim.FindById<ButtonNode>("infoBtn");
			_dropHolder = _popupAnim.FindById<ControlNode>("dropHolder");
			_autoMatch = _popupAnim.FindById<ControlNode>("autoMatch");
			_flyItemsPoint = _popupAnim.FindById<ControlNode>("flyItemsPoint");
			_timer = _popupAnim.FindById<ControlNode>("timer");
			_boardText = _popupAnim.FindById<BitmapTextNode>("boardText");
			_characterHolder = _popupAnim.FindById<ControlNode>("characterHolder");
			_missionsHolder = _popupAnim.FindById<ControlNode>("missionsHolder");
			_headerHolder = _popupAnim.FindById<ControlNode>("headerHolder");
			_flyingHolder = _popupAnim.FindById<ControlNode>("flyingHolder");
			_autoMatchBtn = _autoMatch.FindById<ButtonNode>("autoMatchBtn");
			_days = _timer.FindById<BitmapTextNode>("days");
			_hours = _timer.FindById<BitmapTextNode>("hours");
			_day = _timer.FindById<BitmapTextNode>("day");
			_onlyDays = _timer.FindById<BitmapTextNode>("onlyDays");
			_timerHours = _timer.FindById<BitmapTextNode>("timerHours");
			_timerMinutes = _timer.FindById<BitmapTextNode>("timerMinutes");
			base.InitializeComponents();
		}
	}
}
