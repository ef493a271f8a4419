namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels
{
	using Monosyne.Fsm;
	using Monosyne.Scene.V3;
	using Monosyne.Scene.V3.Widgets;

	public  partial class /* scene class */ AccumulatedProgressPanelUiControl
	{
		protected ControlNode _gameProgress;

		protected ButtonNode _btnGoToBuyMore;

		protected ControlNode _wheelsQuantity;

		protected ControlNode _infoTooltip;

		protected ControlNode _tooltip_bet;

		protected ControlNode _tooltip_collectWeels;

		protected RenderTargetNode _renderTargetIcon;

		protected ControlNode _itemCollect;

		protected ControlNode _progressSound;

		protected ProgressBarNode _progressBar;

		protected ControlNode _shimer;

		protected ControlNode _lightning;

		protected ButtonNode _btnGoToBoard;

		protected ControlNode _timer;

		protected ButtonNode _btn_info;

		protected ColorCorrectionNode _logoContainer;

		protected BitmapTextNode _wheelQuantity;

		protected SpriteNode _progressTooltipMessage;

		protected ContainerNode _txtBet;

		protected TextureRendererNode _item_1;

		protected ControlNode _progressBarshimer;

		protected ControlNode _lightningActive;

		protected ControlNode _tapToPlayContainer;

		protected BitmapTextNode _txtHours;

		protected BitmapTextNode _txtMinutes;

		protected BitmapTextNode _txtSeconds;

		protected BitmapTextNode _txtDays;

		protected ControlNode _buttonStates;

		protected BitmapTextNode _txt;

		#region Scene components Initialization

		/// <summary>
		/// Find and initialize all components in scene file
		/// </summary>
		protected override  void InitializeComponents() 
		{
			_gameProgress = _sceneObject.FindById<ControlNode>("gameProgress");
			_btnGoToBuyMore = _sceneObject.FindById<ButtonNode>("btnGoToBuyMore");
			_wheelsQuantity = _sceneObject.FindById<ControlNode>("wheelsQuantity");
			_infoTooltip = _sceneObject.FindById<ControlNode>("infoTooltip");
			_tooltip_bet = _sceneObject.FindById<ControlNode>("tooltip_bet");
			_tooltip_collectWeels = _sceneObject.FindById<ControlNode>("tooltip_collectWeels");
			_renderTargetIcon = _sceneObject.FindById<RenderTargetNode>("RenderTargetIcon");
			_itemCollect = _sceneObject.FindById<ControlNode>("itemCollect");
			_progressSound = _sceneObject.FindById<ControlNode>("progressSound");
			_progressBar = _gameProgress.FindById<ProgressBarNode>("progressBar");
			_shimer = _gameProgress.FindById<ControlNode>("shimer");
			_lightning = _gameProgress.FindById<ControlNode>("lightning");
			_btnGoToBoard = _gameProgress.FindById<ButtonNode>("btnGoToBoard");
			_timer = _gameProgress.FindById<ControlNode>("timer");
			_btn_info = _gameProgress.FindById<ButtonNode>("btn_info");
			_logoContainer = _btnGoToBuyMore.FindById<ColorCorrectionNode>("logoContainer");
			_wheelQuantity = _wheelsQuantity.FindById<BitmapTextNode>("wheelQuantity");
			_progressTooltipMessage = _infoTooltip.FindById<SpriteNode>("progressTooltipMessage");
			_txtBet = _tooltip_bet.FindById<ContainerNode>("txtBet");
			_item_1 = _itemCollect.FindById<TextureRendererNode>("item_1");
			_progressBarshimer = _progressBar.FindById<ControlNode>("shimer");
			_lightningActive = _progressBar.FindById<ControlNode>("lightningActive");
			_tapToPlayContainer = _btnGoToBoard.FindById<ControlNode>("tapToPlayContainer");
			_txtHours = _timer.FindById<BitmapTextNode>("TxtHours");
			_txtMinutes = _timer.FindById<BitmapTextNode>("TxtMinutes");
			_txtSeconds = _timer.FindById<BitmapTextNode>("TxtSeconds");
			_txtDays = _timer.FindById<BitmapTextNode>("TxtDays");
			_buttonStates = _logoContainer.FindById<ControlNode>("buttonStates");
			_txt = _txtBet.FindById<BitmapTextNode>("txt");
			base.InitializeComponents();
		}

		#endregion

		#region Scene states

		/// <summary>
		/// Constants of available states
		/// </summary>
		public static class States
		{
			public const  string Active = "active";
			public const  string FullBar = "fullBar";
			public const  string Disabled = "disabled";
			public const  string Hide = "hide";
			public const  string Start = "start";
			public const  string Up = "up";
			public const  string Dis = "dis";
			public const  string Show = "show";
			public const  string Hours = "hours";
			public const  string Days = "days";
			public const  string GoPlay = "goPlay";
			public const  string Buy = "buy";
			public const  string Default = "default";
			public const  string Increase = "increase";
			public const  string Off = "off";
			public const  string On = "on";
		}
		#endregion

		#region State transition wraps

		/// <summary>
		/// Switch 'gameProgress' component to 'active' state.
		/// </summary>
		public  void GameProgress_Active()
		{
			_gameProgress
				.StateMachine
				.SendEvent(States.Active);
		}

		/// <summary>
		/// Switch 'gameProgress' component to 'fullBar' state.
		/// </summary>
		public  void GameProgress_FullBar()
		{
			_gameProgress
				.StateMachine
				.SendEvent(States.FullBar);
		}

		/// <summary>
		/// Switch 'gameProgress' component to 'disabled' state.
		/// </summary>
		public  void GameProgress_Disabled()
		{
			_gameProgress
				.StateMachine
				.SendEvent(States.Disabled);
		}

		/// <summary>
		/// Switch 'progressBarshimer' component to 'hide' state.
		/// </summary>
		public  void ProgressBarshimer_Hide()
		{
			_progressBarshimer
				.StateMachine
				.SendEvent(States.Hide);
		}

		/// <summary>
		/// Switch 'progressBarshimer' component to 'start' state.
		/// </summary>
		public  void ProgressBarshimer_Start()
		{
			_progressBarshimer
				.StateMachine
				.SendEvent(States.Start);
		}

		/// <summary>
		/// Switch 'lightningActive' component to 'hide' state.
		/// </summary>
		public  void LightningActive_Hide()
		{
			_lightningActive
				.StateMachine
				.SendEvent(States.Hide);
		}

		/// <summary>
		/// Switch 'lightningActive' component to 'start' state.
		/// </summary>
		public  void LightningActive_Start()
		{
			_lightningActive
				.StateMachine
				.SendEvent(States.Start);
		}

		/// <summary>
		/// Switch 'shimer' component to 'hide' state.
		/// </summary>
		public  void Shimer_Hide()
		{
			_shimer
				.StateMachine
				.SendEvent(States.Hide);
		}

		/// <summary>
		/// Switch 'shimer' component to 'start' state.
		/// </summary>
		public  void Shimer_Start()
		{
			_shimer
				.StateMachine
				.SendEvent(States.Start);
		}

		/// <summary>
		/// Switch 'lightning' component to 'hide' state.
		/// </summary>
		public  void Lightning_Hide()
		{
			_lightning
				.StateMachine
				.SendEvent(States.Hide);
		}

		/// <summary>
		/// Switch 'lightning' component to 'start' state.
		/// </summary>
		public  void Lightning_Start()
		{
			_lightning
				.StateMachine
				.SendEvent(States.Start);
		}

		/// <summary>
		/// Switch 'btnGoToBoard' component to 'up' state.
		/// </summary>
		public  void BtnGoToBoard_Up()
		{
			_btnGoToBoard
				.StateMachine
				.SendEvent(States.Up);
		}

		/// <summary>
		/// Switch 'btnGoToBoard' component to 'dis' state.
		/// </summary>
		public  void BtnGoToBoard_Dis()
		{
			_btnGoToBoard
				.StateMachine
				.SendEvent(States.Dis);
		}

		/// <summary>
		/// Switch 'tapToPlayContainer' component to 'hide' state.
		/// </summary>
		public  void TapToPlayContainer_Hide()
		{
			_tapToPlayContainer
				.StateMachine
				.SendEvent(States.Hide);
		}

		/// <summary>
		/// Switch 'tapToPlayContainer' component to 'show' state.
		/// </summary>
		public  void TapToPlayContainer_Show()
		{
			_tapToPlayContainer
				.StateMachine
				.SendEvent(States.Show);
		}

		/// <summary>
		/// Switch 'timer' component to 'hours' state.
		/// </summary>
		public  void Timer_Hours()
		{
			_timer
				.StateMachine
				.SendEvent(States.Hours);
		}

		/// <summary>
		/// Switch 'timer' component to 'days' state.
		/// </summary>
		public  void Timer_Days()
		{
			_timer
				.StateMachine
				.SendEvent(States.Days);
		}

		/// <summary>
		/// Switch 'btn_info' component to 'up' state.
		/// </summary>
		public  void BtnInfo_Up()
		{
			_btn_info
				.StateMachine
				.SendEvent(States.Up);
		}

		/// <summary>
		/// Switch 'btnGoToBuyMore' component to 'up' state.
		/// </summary>
		public  void BtnGoToBuyMore_Up()
		{
			_btnGoToBuyMore
				.StateMachine
				.SendEvent(States.Up);
		}

		/// <summary>
		/// Switch 'buttonStates' component to 'goPlay' state.
		/// </summary>
		public  void ButtonStates_GoPlay()
		{
			_buttonStates
				.StateMachine
				.SendEvent(States.GoPlay);
		}

		/// <summary>
		/// Switch 'buttonStates' component to 'buy' state.
		/// </summary>
		public  void ButtonStates_Buy()
		{
			_buttonStates
				.StateMachine
				.SendEvent(States.Buy);
		}

		/// <summary>
		/// Switch 'wheelsQuantity' component to 'default' state.
		/// </summary>
		public  void WheelsQuantity_Default()
		{
			_wheelsQuantity
				.StateMachine
				.SendEvent(States.Default);
		}

		/// <summary>
		/// Switch 'wheelsQuantity' component to 'increase' state.
		/// </summary>
		public  void WheelsQuantity_Increase()
		{
			_wheelsQuantity
				.StateMachine
				.SendEvent(States.Increase);
		}

		/// <summary>
		/// Switch 'infoTooltip' component to 'hide' state.
		/// </summary>
		public  void InfoTooltip_Hide()
		{
			_infoTooltip
				.StateMachine
				.SendEvent(States.Hide);
		}

		/// <summary>
		/// Switch 'infoTooltip' component to 'show' state.
		/// </summary>
		public  void InfoTooltip_Show()
		{
			_infoTooltip
				.StateMachine
				.SendEvent(States.Show);
		}

		/// <summary>
		/// Switch 'tooltip_bet' component to 'hide' state.
		/// </summary>
		public  void TooltipBet_Hide()
		{
			_tooltip_bet
				.StateMachine
				.SendEvent(States.Hide);
		}

		/// <summary>
		/// Switch 'tooltip_bet' component to 'show' state.
		/// </summary>
		public  void TooltipBet_Show()
		{
			_tooltip_bet
				.StateMachine
				.SendEvent(States.Show);
		}

		/// <summary>
		/// Switch 'tooltip_collectWeels' component to 'hide' state.
		/// </summary>
		public  void TooltipCollectWeels_Hide()
		{
			_tooltip_collectWeels
				.StateMachine
				.SendEvent(States.Hide);
		}

		/// <summary>
		/// Switch 'tooltip_collectWeels' component to 'show' state.
		/// </summary>
		public  void TooltipCollectWeels_Show()
		{
			_tooltip_collectWeels
				.StateMachine
				.SendEvent(States.Show);
		}

		/// <summary>
		/// Switch 'itemCollect' component to 'off' state.
		/// </summary>
		public  void ItemCollect_Off()
		{
			_itemCollect
				.StateMachine
				.SendEvent(States.Off);
		}

		/// <summary>
		/// Switch 'itemCollect' component to 'on' state.
		/// </summary>
		public  void ItemCollect_On()
		{
			_itemCollect
				.StateMachine
				.SendEvent(States.On);
		}

		/// <summary>
		/// Switch 'progressSound' component to 'default' state.
		/// </summary>
		public  void ProgressSound_Default()
		{
			_progressSound
				.StateMachine
				.SendEvent(States.Default);
		}

		/// <summary>
		/// Switch 'progressSound' component to 'on' state.
		/// </summary>
		public  void ProgressSound_On()
		{
			_progressSound
				.StateMachine
				.SendEvent(States.On);
		}
		#endregion
	}
}
