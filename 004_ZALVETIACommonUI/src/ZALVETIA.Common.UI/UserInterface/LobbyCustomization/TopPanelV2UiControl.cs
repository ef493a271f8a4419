/*
 * Binds the landscape lobby top panel's scene nodes to typed fields and exposes them through the
 * overrides declared by TopPanelBaseV2, including toaster and inbox holders. InitializeComponents
 * finds the pet toaster list and the topStates node in the whole scene object. Most other nodes
 * are searched only inside topStates, and the jackpot panel and ribbon button are searched inside
 * their own parent state nodes, so lookups depend on their order. Visual changes go through helper
 * methods that send string events from the nested States class to a node's state machine. Most
 * helpers are for topStates, the jackpot toaster and the bonus ribbon, plus two that send up to
 * buttons.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Monosyne.Fsm;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization
{
	[SceneResource("LobbyCustomization/Top/top.object")]
	public class TopPanelV2UiControl : TopPanelBaseV2
	{
		/******************************************************************
         *                        NODES                                   *
         ******************************************************************/
		protected LinearLayoutGroupNode _petToasterHolder;
		/// <summary>
		/// Parent of most other nodes: InitializeComponents scopes its lookups to this node, and
		/// the TopStates_* helpers send it intro, static, outro and empty.
		/// </summary>
		protected ControlNode _topStates;
		protected ContainerNode _petWashMeToasterHolder;
		protected ControlNode _washMeCoinsAnimation;
		/// <summary>
		/// State node for the jackpot toaster, which takes the show/hide events with or without its
		/// button, and also holds the jackpot panel and collapse nodes.
		/// </summary>
		protected ControlNode _jackpotToasterStates;
		protected ButtonNode _menuBtn;
		protected ContainerNode _menuNotificationHolder;
		protected ContainerNode _newsFeedButtonHolder;
		protected ContainerNode _inboxHolder;
		protected ContainerNode _storeAndDealHolder;
		protected ControlNode _xpBarHolder;
		protected ControlNode _levelUpToasterPlaceholder;
		protected LinearLayoutGroupNode _questsIndicatorsHolder;
		protected BitmapTextNode _coinsBalance;
		protected ButtonNode _coinsBalanceButton;
		protected BitmapTextNode _gemsBalanceSmall;
		protected BitmapTextNode _gemsBalanceBig;
		protected ContainerNode _vaultHolder;
		protected ContainerNode _leftButtonsHolder;
		protected ContainerNode _coinBonusHolder;
		/// <summary>
		/// State node for the bonus-ready ribbon; HideBonusReadyRibbon reads its current state, and
		/// the ribbon button is found inside it.
		/// </summary>
		protected ControlNode _coinBonusRibbonStates;
		protected ContainerNode _boostModeFXHolder;
		protected ContainerNode _jpPanelHolder;
		protected ContainerNode _collapseBtn;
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
        /// Exposes the placeholder node under the name LevelUpToasterHolder; the scene id is
        /// levelUpToasterPlaceholder.
        /// </summary>
        public override ControlNode LevelUpToasterHolder
        {
            get
            {
                return _levelUpToasterPlaceholder;
            }
        }
        public override LinearLayoutGroupNode PetToasterHolder
        {
            get
            {
                return _petToasterHolder;
            }
        }
        public override ContainerNode PetWashMeToasterHolder
        {
            get
            {
                return _petWashMeToasterHolder;
            }
        }
        /// <summary>
        /// Exposes the wash-me coins animation node found inside topStates under this holder name.
        /// </summary>
        public override ControlNode WashMeCoinsUpdateAnimationHolder
        {
            get
            {
                return _washMeCoinsAnimation;
            }
        }
        public override ContainerNode NewsFeedButtonHolder
        {
            get
            {
                return _newsFeedButtonHolder;
            }
        }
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
        public override ContainerNode InboxIconHolder
        {
            get
            {
                return _inboxHolder;
            }
        }
        public override ContainerNode CoinsBonusHolder
        {
            get
            {
                return _coinBonusHolder;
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

        public TopPanelV2UiControl(ContainerNode root) : base(root)
        {
        }
        public override void ShowBonusReadyRibbon()
        {
            CoinBonusRibbonStates_Show();
        }
        /// <summary>
        /// Hide is sent only while the ribbon is in the show state, so calling this when it is
        /// hidden or empty does nothing. ShowBonusReadyRibbon sends Show unconditionally. The
        /// literal "show" equals States.Show.
        /// </summary>
        public override void HideBonusReadyRibbon()
        {
            if (_coinBonusRibbonStates.IsInState("show"))
                CoinBonusRibbonStates_Hide();
        }
        /// <summary>
        /// The four TopStates_* helpers each send one event to _topStates and do not check its
        /// current state, so repeated or out-of-order calls are left to the state machine.
        /// </summary>
        public void TopStates_Intro()
        {
            _topStates.StateMachine.SendEvent(States.Intro);
        }
        public void TopStates_Static()
        {
            _topStates.StateMachine.SendEvent(States.Static);
        }
        public void TopStates_Outro()
        {
            _topStates.StateMachine.SendEvent(States.Outro);
        }
        public void TopStates_Empty()
        {
            _topStates.StateMachine.SendEvent(States.Empty);
        }
        /// <summary>
        /// Jackpot toaster helpers: the panel can be shown or hidden alone, or together with its
        /// button, through distinct events. Init is a separate event from these four.
        /// </summary>
        public void JackpotToasterStates_Init()
        {
            _jackpotToasterStates.StateMachine.SendEvent(States.Init);
        }
        public void JackpotToasterStates_ShowOnlyPanel()
        {
            _jackpotToasterStates.StateMachine.SendEvent(States.ShowOnlyPanel);
        }
        public void JackpotToasterStates_HideWithButton()
        {
            _jackpotToasterStates.StateMachine.SendEvent(States.HideWithButton);
        }
        public void JackpotToasterStates_ShowWithButton()
        {
            _jackpotToasterStates.StateMachine.SendEvent(States.ShowWithButton);
        }
        public void JackpotToasterStates_HideOnlyPanel()
        {
            _jackpotToasterStates.StateMachine.SendEvent(States.HideOnlyPanel);
        }
        /// <summary>
        /// Button and ribbon helpers each send a single States event to one node's state machine.
        /// </summary>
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
            // Searched in the whole scene object, unlike most nodes below, which are searched only
            // inside _topStates.
            _petToasterHolder = _sceneObject.FindById<LinearLayoutGroupNode>("petToasterHolder");
            // Must be assigned before the following lookups, since they call FindById on this
            // node.
            _topStates = _sceneObject.FindById<ControlNode>("topStates");
            // From here on, ids are resolved within the topStates subtree, so a node with the same
            // id elsewhere in the scene is not the one picked up.
            _petWashMeToasterHolder = _topStates.FindById<ContainerNode>("petWashMeToasterHolder");
            _washMeCoinsAnimation = _topStates.FindById<ControlNode>("washMeCoinsAnimation");
            _jackpotToasterStates = _topStates.FindById<ControlNode>("JackpotToasterStates");
            _menuBtn = _topStates.FindById<ButtonNode>("menuBtn");
            _menuNotificationHolder = _topStates.FindById<ContainerNode>("menuNotificationHolder");
            _newsFeedButtonHolder = _topStates.FindById<ContainerNode>("newsFeedButtonHolder");
            _inboxHolder = _topStates.FindById<ContainerNode>("inboxHolder");
            _storeAndDealHolder = _topStates.FindById<ContainerNode>("StoreAndDealHolder");
            _xpBarHolder = _topStates.FindById<ControlNode>("xpBarHolder");
            _levelUpToasterPlaceholder = _topStates.FindById<ControlNode>("levelUpToasterPlaceholder");
            _questsIndicatorsHolder = _topStates.FindById<LinearLayoutGroupNode>("questsIndicatorsHolder");
            _coinsBalance = _topStates.FindById<BitmapTextNode>("coinsBalance");
            _coinsBalanceButton = _topStates.FindById<ButtonNode>("coinsBalanceButton");
            _gemsBalanceSmall = _topStates.FindById<BitmapTextNode>("gemsBalanceSmall");
            _gemsBalanceBig = _topStates.FindById<BitmapTextNode>("gemsBalanceBig");
            _vaultHolder = _topStates.FindById<ContainerNode>("vaultHolder");
            _leftButtonsHolder = _topStates.FindById<ContainerNode>("leftButtonsHolder");
            _coinBonusHolder = _topStates.FindById<ContainerNode>("coinBonusHolder");
            _coinBonusRibbonStates = _topStates.FindById<ControlNode>("coinBonusRibbonStates");
            _boostModeFXHolder = _topStates.FindById<ContainerNode>("boostModeFXHolder");
            // Both jackpot nodes are searched inside _jackpotToasterStates, so it has to be
            // assigned above.
            _jpPanelHolder = _jackpotToasterStates.FindById<ContainerNode>("JpPanelHolder");
            _collapseBtn = _jackpotToasterStates.FindById<ContainerNode>("CollapseBtn");
            // Searched inside _coinBonusRibbonStates, assigned just above.
            _bonusReadyRibbonButton = _coinBonusRibbonStates.FindById<ButtonNode>("bonusReadyRibbonButton");
            // The base initialization runs last, after every field has been set.
            base.InitializeComponents();
        }

        /// <summary>
        /// Event names sent by the helper methods. The jackpot events use underscore names such as
        /// show_only_panel, which are distinct from the plain show and hide used by the ribbon.
        /// </summary>
        public static class States
        {
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Empty = "empty";
            public const string Init = "init";
            public const string ShowOnlyPanel = "show_only_panel";
            public const string HideWithButton = "hide_with_button";
            public const string ShowWithButton = "show_with_button";
            public const string HideOnlyPanel = "hide_only_panel";
            public const string Up = "up";
            public const string Show = "show";
            public const string Hide = "hide";
        }
    }
}
