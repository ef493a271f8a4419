/*
 * Binds the portrait lobby top panel's scene nodes to typed fields and exposes them through the
 * overrides declared by TopPanelBaseV2. InitializeComponents looks up each node by id, mostly from
 * the whole scene object. The menu items list and the bonus ribbon button are searched inside
 * their parent state nodes, so those parents must be found first. The public Show/Hide overrides
 * and the per-node helper methods work by sending string events from the nested States class to a
 * node's state machine. No other logic is added here.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Monosyne.Fsm;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization
{
	[SceneResource("LobbyCustomization/Top/topPortrait.object")]
	public class TopPanelPortraitV2UiControl : TopPanelBaseV2
	{
		/******************************************************************
         *                        NODES                                   *
         ******************************************************************/
		protected ControlNode _leftButtonsHolder;
		protected LinearLayoutGroupNode _questsIndicatorsHolder;
		protected ControlNode _storeAndDealHolder;
		/// <summary>
		/// State node for the burger menu: ShowVerticalMenu sends it intro, HideVerticalMenu sends
		/// it hide, and the vertical menu items list is looked up inside it.
		/// </summary>
		protected ControlNode _burgerMenuStates;
		protected ButtonNode _menuBtn;
		protected ControlNode _menuNotificationHolder;
		protected ControlNode _xpBarHolder;
		protected BitmapTextNode _coinsBalance;
		protected ButtonNode _coinsBalanceButton;
		protected BitmapTextNode _gemsBalanceSmall;
		protected BitmapTextNode _gemsBalanceBig;
		protected ControlNode _vaultHolder;
		protected ControlNode _coinBonusHolder;
		/// <summary>
		/// State node for the bonus-ready ribbon: HideBonusReadyRibbon checks whether it is in the
		/// show state, and the ribbon button is looked up inside it.
		/// </summary>
		protected ControlNode _coinBonusRibbonStates;
		protected ControlNode _boostModeFXHolder;
		protected LinearLayoutGroupNode _menuItemsHolder;
		protected ButtonNode _bonusReadyRibbonButton;

        /******************************************************************
         *                           PUBLIC API                                   *
         ******************************************************************/
        public override ControlNode XpBarHolder
        {
            get
            {
                return _xpBarHolder;
            }
        }

        public override LinearLayoutGroupNode QuestsIndicatorsHolder
        {
            get
            {                
                return _questsIndicatorsHolder;
            }
        }

        /// <summary>
        /// The backing field is a ControlNode while the property type is ContainerNode; this
        /// compiles only because ControlNode is assignable to ContainerNode, so callers get the
        /// wider type.
        /// </summary>
        public override ContainerNode StoreAndDealHolder
        {
            get
            {
                return _storeAndDealHolder;
            }
        }

        public override ContainerNode BoostModeFxHolder
        {
            get
            {
                return _boostModeFXHolder;
            }
        }
        public override ContainerNode LeftButtonsHolder
        {
            get
            {
                return _leftButtonsHolder;
            }
        }
        public override ContainerNode VaultHolder
        {
            get
            {
                return _vaultHolder;
            }
        }
        public override ContainerNode CoinsBonusHolder
        {
            get
            {
                return _coinBonusHolder;
            }
        }
        /// <summary>
        /// Returns the list found inside _burgerMenuStates, so the vertical menu items sit under
        /// the node that ShowVerticalMenu and HideVerticalMenu drive.
        /// </summary>
        public override LinearLayoutGroupNode VerticalMenuHolder
        {
            get
            {
                return _menuItemsHolder;
            }
        }
        protected override AbstractTextRendererNode CoinsBalance
        {
            get
            {
                return _coinsBalance;
            }
        }
        protected override AbstractTextRendererNode GemsBalanceSmall
        {
            get
            {
                return _gemsBalanceSmall;
            }
        }
        protected override AbstractTextRendererNode GemsBalanceBig
        {
            get
            {
                return _gemsBalanceBig;
            }
        }
        protected override ButtonNode MenuButton
        {
            get
            {
                return _menuBtn;
            }
        }
        protected override ButtonNode CoinsBalanceButton
        {
            get
            {
                return _coinsBalanceButton;
            }
        }

        protected override ButtonNode BonusReadyRibbonButton
        {
            get
            {
                return _bonusReadyRibbonButton;
            }
        }

        public TopPanelPortraitV2UiControl(ContainerNode root) : base(root)
        {
        }
        public override void ShowVerticalMenu()
        {
            BurgerMenuStates_Intro();
        }
        public override void HideVerticalMenu()
        {
            BurgerMenuStates_Hide();
        }
        public override void ShowBonusReadyRibbon()
        {
            CoinBonusRibbonStates_Show();
        }
        /// <summary>
        /// Hide is sent only while the ribbon is in the show state, so a call when it is already
        /// hidden or empty sends nothing. ShowBonusReadyRibbon sends Show with no such check. The
        /// literal "show" here is the same value as States.Show.
        /// </summary>
        public override void HideBonusReadyRibbon()
        {
            if (_coinBonusRibbonStates.IsInState("show"))
                CoinBonusRibbonStates_Hide();
        }

        /// <summary>
        /// Each helper below sends one States event to one node's state machine and does not check
        /// the node's current state first.
        /// </summary>
        public void BurgerMenuStates_Hide()
        {
            _burgerMenuStates.StateMachine.SendEvent(States.Hide);
        }
        public void BurgerMenuStates_Intro()
        {
            _burgerMenuStates.StateMachine.SendEvent(States.Intro);
        }
        public void MenuBtn_Up()
        {
            _menuBtn.StateMachine.SendEvent(States.Up);
        }
        public void CoinsBalanceButton_Up()
        {
            _coinsBalanceButton.StateMachine.SendEvent(States.Up);
        }
        public void CoinBonusRibbonStates_Empty()
        {
            _coinBonusRibbonStates.StateMachine.SendEvent(States.Empty);
        }
        public void CoinBonusRibbonStates_Show()
        {
            _coinBonusRibbonStates.StateMachine.SendEvent(States.Show);
        }
        public void CoinBonusRibbonStates_Hide()
        {
            _coinBonusRibbonStates.StateMachine.SendEvent(States.Hide);
        }
        public void BonusReadyRibbonButton_Up()
        {
            _bonusReadyRibbonButton.StateMachine.SendEvent(States.Up);
        }

        /******************************************************************
         *                     INITIALIZE NODES                           *
         ******************************************************************/

        protected override void InitializeComponents()
        {
            // Every field is assigned before base.InitializeComponents runs at the end, so
            // anything the base does in that call sees these fields set rather than null.
            _leftButtonsHolder = _sceneObject.FindById<ControlNode>("leftButtonsHolder");
            _questsIndicatorsHolder = _sceneObject.FindById<LinearLayoutGroupNode>("questsIndicatorsHolder");
            _storeAndDealHolder = _sceneObject.FindById<ControlNode>("StoreAndDealHolder");
            _burgerMenuStates = _sceneObject.FindById<ControlNode>("burgerMenuStates");
            _menuBtn = _sceneObject.FindById<ButtonNode>("menuBtn");
            _menuNotificationHolder = _sceneObject.FindById<ControlNode>("menuNotificationHolder");
            _xpBarHolder = _sceneObject.FindById<ControlNode>("xpBarHolder");
            _coinsBalance = _sceneObject.FindById<BitmapTextNode>("coinsBalance");
            _coinsBalanceButton = _sceneObject.FindById<ButtonNode>("coinsBalanceButton");
            _gemsBalanceSmall = _sceneObject.FindById<BitmapTextNode>("gemsBalanceSmall");
            _gemsBalanceBig = _sceneObject.FindById<BitmapTextNode>("gemsBalanceBig");
            _vaultHolder = _sceneObject.FindById<ControlNode>("vaultHolder");
            _coinBonusHolder = _sceneObject.FindById<ControlNode>("coinBonusHolder");
            _coinBonusRibbonStates = _sceneObject.FindById<ControlNode>("coinBonusRibbonStates");
            _boostModeFXHolder = _sceneObject.FindById<ControlNode>("boostModeFXHolder");
            // Searched inside _burgerMenuStates rather than the whole scene object, which is why
            // _burgerMenuStates must be assigned above this line.
            _menuItemsHolder = _burgerMenuStates.FindById<LinearLayoutGroupNode>("menuItemsHolder");
            // Searched inside _coinBonusRibbonStates, so that lookup has to come first.
            _bonusReadyRibbonButton = _coinBonusRibbonStates.FindById<ButtonNode>("bonusReadyRibbonButton");
            base.InitializeComponents();
        }

        /// <summary>
        /// Event names passed to SendEvent by the helper methods; Hide is shared by the burger menu
        /// and the ribbon, and Up by both buttons.
        /// </summary>
        public static class States
        {
            public const string Hide = "hide";
            public const string Intro = "intro";
            public const string Up = "up";
            public const string Empty = "empty";
            public const string Show = "show";
        }
    }
}
