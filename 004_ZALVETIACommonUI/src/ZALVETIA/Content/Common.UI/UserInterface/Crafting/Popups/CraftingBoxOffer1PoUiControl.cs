/*
 * Wraps the scene object for a crafting-box purchase offer and exposes a small API over its nodes.
 * InitializeComponents finds each node by id. OnInitialize then relays the buy button's clicks to
 * BuyBtnClicked. Callers set the coin and price labels and change visuals by sending the names in
 * States to node state machines. The reward icon and tooltip nodes are handed out through
 * read-only properties.
 */
using System;

using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Layout;
using Monosyne.Ext;
using System.Globalization;

namespace ZALVETIA.Common.UI.UserInterface.Crafting.Popups
{
    [SceneResource("Crafting/PaymentPage/PO1_benefits.object", AsyncStates.Sync)]
    public class CraftingBoxOffer1PoUiControl : UiControl
    {
        /// <summary>
        /// Each name is passed unchanged to StateMachine.SendEvent. The first three go to button
        /// nodes, the next four to the container inside the buy button, and the last two to the
        /// switch node, so renaming a value changes which event those nodes receive.
        /// </summary>
        public static class States
        {
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string UsualBuyCoins = "usualBuyCoins";
            public const string BoostedBuyCoins = "boostedBuyCoins";
            public const string NotBoostedBuyCoins = "notBoostedBuyCoins";
            public const string OnePObuyCoins = "onePObuyCoins";
            public const string Hide = "hide";
            public const string Show = "show";
        }

        #region Internal Fields

        protected ButtonNode _buyCoinsButtonPO;

        protected BitmapTextNode _priceTextPO1;

        protected ControlNode _boostModeHolder;

        protected ControlNode _boxHolder;

        protected BitmapTextNode _coinsText;

        protected ControlNode _switch;

        protected ControlNode _tooltipHolder1;

        protected LinearLayoutGroupNode _rewardIconHolder;

        protected ButtonNode _rewardTooltipBtn;

        protected ControlNode _rewardTooltipHolder;

        protected ControlNode _buttonStatesContainerPO;

        protected BitmapTextNode _was_coins;

        protected NinePatchNode _cross_line;

        #endregion
        #region Constructors

        /// <summary>
        /// The root node is passed straight to the base UiControl; no lookups happen here.
        /// </summary>
        public CraftingBoxOffer1PoUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        #endregion

        /// <summary>
        /// These let outside code add reward icons and tooltips without looking the nodes up by id
        /// itself.
        /// </summary>
        public LinearLayoutGroupNode RewardIconHolder => _rewardIconHolder;
        public ControlNode RewardTooltipHolder => _rewardTooltipHolder;
        public ButtonNode RewardTooltipBtn => _rewardTooltipBtn;


        #region Callbacks

        /// <summary>
        /// The lambda in OnInitialize checks for null, so a click with no subscribers does nothing.
        /// </summary>
        public event Action BuyBtnClicked;





        #endregion

        #region Initialization
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // This uses _buyCoinsButtonPO as assigned in InitializeComponents. The lambda reads
            // BuyBtnClicked at click time, so handlers added after this line still run.
            _buyCoinsButtonPO.Clicked += () => BuyBtnClicked?.Invoke();
        }

        public void SetCoins(long coins)
        {
            _coinsText.TextRenderer.Text = coins.ToCommaSeparatedString();
        }

        public void SetCost(double cost)
        {
            // InvariantCulture keeps a dot as decimal separator whatever the locale, and the
            // default double format drops trailing zeros: 4.99 gives "$4.99", 5.0 gives "$5" and
            // 2.5 gives "$2.5".
            _priceTextPO1.TextRenderer.Text = "$" + cost.ToString(CultureInfo.InvariantCulture);
        }

        public void BuyCoinsButtonPO_NoSoundHover()
        {
            _buyCoinsButtonPO.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void BuyCoinsButtonPO_YesSoundHover()
        {
            _buyCoinsButtonPO.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void BuyCoinsButtonPO_Up()
        {
            _buyCoinsButtonPO.StateMachine.SendEvent(States.Up);
        }

        public void ButtonStatesContainerPO_UsualBuyCoins()
        {
            _buttonStatesContainerPO.StateMachine.SendEvent(States.UsualBuyCoins);
        }

        public void ButtonStatesContainerPO_BoostedBuyCoins()
        {
            _buttonStatesContainerPO.StateMachine.SendEvent(States.BoostedBuyCoins);
        }

        public void ButtonStatesContainerPO_NotBoostedBuyCoins()
        {
            _buttonStatesContainerPO.StateMachine.SendEvent(States.NotBoostedBuyCoins);
        }

        public void ButtonStatesContainerPO_OnePObuyCoins()
        {
            _buttonStatesContainerPO.StateMachine.SendEvent(States.OnePObuyCoins);
        }

        public void Switch_Hide()
        {
            _switch.StateMachine.SendEvent(States.Hide);
        }

        public void Switch_Show()
        {
            _switch.StateMachine.SendEvent(States.Show);
        }

        public void RewardTooltipBtn_Up()
        {
            _rewardTooltipBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            // The button and Switch are found first because buttonStatesContainerPO is searched
            // only under the button, and was_coins and cross_line only under the switch.
            _buyCoinsButtonPO = _sceneObject.FindById<ButtonNode>("BuyCoinsButtonPO");
            _priceTextPO1 = _sceneObject.FindById<BitmapTextNode>("PriceTextPO1");
            _boostModeHolder = _sceneObject.FindById<ControlNode>("boostModeHolder");
            _boxHolder = _sceneObject.FindById<ControlNode>("BoxHolder");
            _coinsText = _sceneObject.FindById<BitmapTextNode>("CoinsText");
            _switch = _sceneObject.FindById<ControlNode>("Switch");
            _tooltipHolder1 = _sceneObject.FindById<ControlNode>("tooltipHolder1");
            _rewardIconHolder = _sceneObject.FindById<LinearLayoutGroupNode>("rewardIconHolder");
            _rewardTooltipBtn = _sceneObject.FindById<ButtonNode>("rewardTooltipBtn");
            _rewardTooltipHolder = _sceneObject.FindById<ControlNode>("rewardTooltipHolder");
            _buttonStatesContainerPO = _buyCoinsButtonPO.FindById<ControlNode>("buttonStatesContainerPO");
            _was_coins = _switch.FindById<BitmapTextNode>("was_coins");
            _cross_line = _switch.FindById<NinePatchNode>("cross_line");
            // The base call runs only after every field has been assigned.
            base.InitializeComponents();


        }

        #endregion
    }
}
