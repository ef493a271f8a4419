/*
 * Drives a lobby palace panel made of a build button, a notification badge with an item count, a
 * maintenance overlay, a countdown timer and a rooftop promo with its own countdown text. Each
 * visual is a scene node whose state machine is switched by sending string events. The
 * higher-level Set, Hide and Display methods combine those sends. For example, SetBuildButton
 * returns the button to "up" and sends "build" to the up, down and hover layers so all three
 * match. The timer-interface setters write caller-formatted text straight into bitmap text nodes.
 * InitializeComponents must run before any of this, since every member uses the nodes it resolves.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Animations;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.Lobby;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;


namespace ZALVETIA.Common.UI.UserInterface.Panels.Palace
{
	[SceneResource("Panels/Palace/lobbyPalace.object")]
	public class LobbyPalaceUiControl :
		UiControl,
		IDaysHoursOrHoursMinutes,
		IHoursMinutesSecondsTimer,
		IFormatTimer

	{
		#region Node references

		protected ButtonNode _buildBtn;
		protected ControlNode _timer;
		protected ControlNode _rooftopPromo;

		protected ControlNode _buildBtnNotification;
		protected ControlNode _buildBtnMaintenance;
		protected ControlNode _btnUp;
		protected ControlNode _btnDown;
		protected ControlNode _btnHover;
		protected BitmapTextNode _seconds;
		protected BitmapTextNode _minutes;
		protected BitmapTextNode _hours;
		protected BitmapTextNode _hoursOrMinutes;
		protected BitmapTextNode _daysOrHours;
		protected BitmapTextNode _itemsAmount;

		#endregion

		#region Public Properties
		/// <summary>
		/// Raised from the build button's click handler attached in OnInitialize. Nothing happens
		/// when there are no subscribers.
		/// </summary>
		public event System.Action OnClicked;

		#endregion

		#region Ctor

		public LobbyPalaceUiControl(AbstractNode node) : base(node)
		{
		}
		#endregion

		protected override void OnInitialize()
		{
			base.OnInitialize();

			// The lambda reads OnClicked at click time, so handlers added after initialization
			// still receive clicks.
			_buildBtn.Clicked += () =>
			{
				OnClicked?.Invoke();
			};
		}

		#region Public Methods

		/// <summary>
		/// Resets the button to "up" and then puts all three visual layers into "loading".
		/// </summary>
		public void SetLoadingState()
		{
			BuildBtn_Up();
			BtnUp_Loading();
			BtnDown_Loading();
			BtnHover_Loading();
		}

		/// <summary>
		/// Only turns the overlay on. Leaving maintenance requires a separate
		/// BuildBtnMaintenance_Default call.
		/// </summary>
		public void SetMaintenanceState()
		{
			BuildBtnMaintenance_On();
		}

		/// <summary>
		/// Writes the count and shows the badge. For example, 3 displays "3".
		/// </summary>
		public void SetBuildIndicator(int buildItems)
		{
			_itemsAmount.TextRenderer.Text = buildItems.ToString();

			BuildBtnNotification_On();
		}


		/// <summary>
		/// Sends "default", not "off", to the badge node.
		/// </summary>
		public void HideBuildIndicator() 
		{
			BuildBtnNotification_Default();
		}

		/// <summary>
		/// Shows the badge without touching the count text, so the last value from
		/// SetBuildIndicator reappears.
		/// </summary>
		public void DisplayBuildIndicator()
		{
			BuildBtnNotification_On();
		}

		public void SetBuildButton()
		{
			BuildBtn_Up();
			BtnUp_Build();
			BtnDown_Build();
			BtnHover_Build();
		}

		public void SetViewButton()
		{
			BuildBtn_Up();
			BtnUp_View();
			BtnDown_View();
			BtnHover_View();
		}

		public void SetCollectButton()
		{
			BuildBtn_Up();
			BtnUp_Collect();
			BtnDown_Collect();
			BtnHover_Collect();
		}

		#endregion

		#region IHoursMinutesSecondsTimer, IDaysHoursOrHoursMinutes implementation
        
		/// <summary>
		/// These setters have no getters and apply no formatting. Callers pass ready text.
		/// </summary>
		public string SecondsText { set => _seconds.TextRenderer.Text = value; }
		public string MinutesText { set => _minutes.TextRenderer.Text = value; }
		public string HoursText { set => _hours.TextRenderer.Text = value; }
		/// <summary>
		/// These two write into the rooftop promo's text nodes, not into the timer's.
		/// </summary>
		public string HoursOrMinutes { set => _hoursOrMinutes.TextRenderer.Text = value; }
		public string DaysOrHours { set => _daysOrHours.TextRenderer.Text = value; }

		/// <summary>
		/// Only turns the timer node on. The rooftop promo is controlled separately.
		/// </summary>
		public void SwitchToHoursMinutesSecondsState()
		{
			Timer_On();
		}

		public void HideTimer()
		{
			Timer_Off();
		}

		/// <summary>
		/// Switches the rooftop promo node on. The text shown comes from HoursOrMinutes and
		/// DaysOrHours.
		/// </summary>
		public void SetRooftopIndication()
		{
			RooftopPromo_On();
		}

		public void HideRooftopIndication()
		{
			RooftopPromo_Off();
		}

		#endregion

		#region Fsm States, Events
		/// <summary>
		/// The constants match the event literals sent by the methods below.
		/// </summary>
		public static class States
		{
			public const string Up = "up";
			public const string View = "view";
			public const string Build = "build";
			public const string Collect = "collect";
			public const string Loading = "loading";
			public const string Off = "off";
			public const string On = "on";
			public const string Default = "default";
		}
		public void BuildBtn_Up()
		{
			_buildBtn.StateMachine.SendEvent("up");
		}
		public void BtnUp_View()
		{
			_btnUp.StateMachine.SendEvent("view");
		}
		public void BtnUp_Build()
		{
			_btnUp.StateMachine.SendEvent("build");
		}
		public void BtnUp_Collect()
		{
			_btnUp.StateMachine.SendEvent("collect");
		}
		public void BtnUp_Loading()
		{
			_btnUp.StateMachine.SendEvent("loading");
		}
		public void BtnDown_View()
		{
			_btnDown.StateMachine.SendEvent("view");
		}
		public void BtnDown_Build()
		{
			_btnDown.StateMachine.SendEvent("build");
		}
		public void BtnDown_Collect()
		{
			_btnDown.StateMachine.SendEvent("collect");
		}
		public void BtnDown_Loading()
		{
			_btnDown.StateMachine.SendEvent("loading");
		}
		public void BtnHover_View()
		{
			_btnHover.StateMachine.SendEvent("view");
		}
		public void BtnHover_Build()
		{
			_btnHover.StateMachine.SendEvent("build");
		}
		public void BtnHover_Collect()
		{
			_btnHover.StateMachine.SendEvent("collect");
		}
		public void BtnHover_Loading()
		{
			_btnHover.StateMachine.SendEvent("loading");
		}
		public void Timer_Off()
		{
			_timer.StateMachine.SendEvent("off");
		}
		public void Timer_On()
		{
			_timer.StateMachine.SendEvent("on");
		}
		public void RooftopPromo_Off()
		{
			_rooftopPromo.StateMachine.SendEvent("off");
		}
		public void RooftopPromo_On()
		{
			_rooftopPromo.StateMachine.SendEvent("on");
		}
		public void BuildBtnNotification_Default()
		{
			_buildBtnNotification.StateMachine.SendEvent("default");
		}
		public void BuildBtnNotification_On()
		{
			_buildBtnNotification.StateMachine.SendEvent("on");
		}
		public void BuildBtnMaintenance_Default()
		{
			_buildBtnMaintenance.StateMachine.SendEvent("default");
		}
		public void BuildBtnMaintenance_On()
		{
			_buildBtnMaintenance.StateMachine.SendEvent("on");
		}
		#endregion
		/// <summary>
		/// Parent nodes are resolved first. The up, down and hover layers are looked up under the
		/// build button, and each text node under its timer, promo or badge parent.
		/// </summary>
		protected override void InitializeComponents()
		{
			_buildBtn = _sceneObject.FindById<ButtonNode>("buildBtn");
			_timer = _sceneObject.FindById<ControlNode>("timer");
			_rooftopPromo = _sceneObject.FindById<ControlNode>("rooftopPromo");
			_buildBtnNotification = _sceneObject.FindById<ControlNode>("buildBtnNotification");
			_buildBtnMaintenance = _sceneObject.FindById<ControlNode>("buildBtnMaintenance");
			_btnUp = _buildBtn.FindById<ControlNode>("btnUp");
			_btnDown = _buildBtn.FindById<ControlNode>("btnDown");
			_btnHover = _buildBtn.FindById<ControlNode>("btnHover");
			_seconds = _timer.FindById<BitmapTextNode>("seconds");
			_minutes = _timer.FindById<BitmapTextNode>("minutes");
			_hours = _timer.FindById<BitmapTextNode>("hours");
			_hoursOrMinutes = _rooftopPromo.FindById<BitmapTextNode>("hoursOrMinutes");
			_daysOrHours = _rooftopPromo.FindById<BitmapTextNode>("daysOrHours");
			_itemsAmount = _buildBtnNotification.FindById<BitmapTextNode>("itemsAmount");
			base.InitializeComponents();
		}
	}
}
