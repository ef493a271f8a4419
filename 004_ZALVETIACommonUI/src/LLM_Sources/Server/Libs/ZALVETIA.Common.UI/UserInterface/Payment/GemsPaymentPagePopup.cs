/*
 * Shows a gem purchase popup with a price on the buy button, a gem count, and reward, tooltip,
 * background and odds-disclosure holders exposed for other code to fill. The buy and tooltip
 * events forward subscriptions directly to the button nodes. Subscribing therefore only works once
 * InitializeComponents has resolved those buttons. The close button is wired to Close in
 * OnInitialize and unwired in Dispose. Show plays "intro" on the popUpStates node, and the
 * PopUpStates_ methods send the other states.
 */
using System;
using System.Globalization;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Payment
{
    [SceneResource("Common/GemsPaymentPage/scene.object")]
    public class GemsPaymentPagePopup : PopupV3Layout<Unit>, IOddsHolderUiControl
    {
        #region Node references
        protected ControlNode _popUpStates;
        protected ContainerNode _bgHolder;
        protected ButtonNode _buyBtn;
        protected BitmapTextNode _gemsAmount;
        protected LinearLayoutGroupNode _rewardHolder;
        protected ButtonNode _tooltipBtn;
        protected ContainerNode _tooltipHolder;
        protected ButtonNode _closeBtn;
        /// <summary>
        /// Declared as a RenderStatesNode but exposed through OddsDisclosureHolder as a
        /// ContainerNode.
        /// </summary>
        protected RenderStatesNode _oddsDisclosureHolder;
        protected BitmapTextNode _buyTxt;
        #endregion

        #region Public Properties

        public ContainerNode BackgroundHolder => _bgHolder;

        public ContainerNode TooltipHolder => _tooltipHolder;

        public LinearLayoutGroupNode RewardHolder => _rewardHolder;

        public ContainerNode OddsDisclosureHolder => _oddsDisclosureHolder;

        #endregion

        #region Public Event


        /// <summary>
        /// There is no backing delegate here. Add and remove go straight to the button's Clicked
        /// event, so removal needs the same delegate instance that was added.
        /// </summary>
        public event Action BuyButtonClicked{

            add => _buyBtn.Clicked += value;
            remove => _buyBtn.Clicked -= value;
        }

        public event Action TooltipButtonClicked
        {
            add => _tooltipBtn.Clicked += value;
            remove => _tooltipBtn.Clicked -= value;
        }

        #endregion

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Close is hooked here and unhooked in Dispose when disposing is true.
            _closeBtn.Clicked += Close;
        }

        /// <summary>
        /// The constants match the event literals sent by the PopUpStates_ and button methods.
        /// </summary>
        public static class States
        {
            public const string Hide = "hide";
		    public const string Intro = "intro";
		    public const string Static = "static";
		    public const string Outro = "outro";

		    public const string Up = "up";
        }
        #region Ctor

        public GemsPaymentPagePopup(ContainerNode node) : base(node)
        {
            
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Only starts the intro state. The static and outro states are sent by separate calls.
        /// </summary>
        public void Show()
        {
            PopUpStates_Intro();
        }

        /// <summary>
        /// The price uses invariant culture, so 4.99 renders as "4.99" in any locale and 5.0
        /// renders as "5". The gem count is formatted by the ToCommaSeparatedString extension.
        /// </summary>
        public void SetInfo(double price, long gemsAmount)
        {
           _buyTxt.TextRenderer.Text = price.ToString(CultureInfo.InvariantCulture);
           _gemsAmount.TextRenderer.Text = gemsAmount.ToCommaSeparatedString();
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The base disposal runs first, then the close handler is removed only on an explicit
            // dispose.
            base.Dispose(disposing);

            if (disposing)
            {
                _closeBtn.Clicked -= Close;
            }
        }

        #endregion

        #region FSM States & Events

        /// <summary>
        /// Every node except the buy text is looked up under popUpStates. The buy text is looked up
        /// under the buy button, so the buy button must be resolved first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popUpStates = _sceneObject.FindById<ControlNode>("popUpStates");
            _bgHolder = _popUpStates.FindById<ContainerNode>("bgHolder");
            _buyBtn = _popUpStates.FindById<ButtonNode>("buyBtn");
            _gemsAmount = _popUpStates.FindById<BitmapTextNode>("gemsAmount");
            _rewardHolder = _popUpStates.FindById<LinearLayoutGroupNode>("rewardHolder");
            _tooltipBtn = _popUpStates.FindById<ButtonNode>("tooltipBtn");
            _tooltipHolder = _popUpStates.FindById<ContainerNode>("tooltipHolder");
            // The ids must match the scene exactly, including capitals as written in "CloseBtn"
            // and "OddsDisclosureHolder".
            _closeBtn = _popUpStates.FindById<ButtonNode>("CloseBtn");
            _oddsDisclosureHolder = _popUpStates.FindById<RenderStatesNode>("OddsDisclosureHolder");
            _buyTxt = _buyBtn.FindById<BitmapTextNode>("buyTxt");
            base.InitializeComponents();
        }

        public void PopUpStates_Hide()
		{
			_popUpStates.StateMachine.SendEvent("hide");
		}
		public void PopUpStates_Intro()
		{
			_popUpStates.StateMachine.SendEvent("intro");
		}
		public void PopUpStates_Static()
		{
			_popUpStates.StateMachine.SendEvent("static");
		}
		public void PopUpStates_Outro()
		{
			_popUpStates.StateMachine.SendEvent("outro");
		}

        public void BuyBtn_Up()
		{
			_buyBtn.StateMachine.SendEvent("up");
		}

		public void TooltipBtn_Up()
		{
			_tooltipBtn.StateMachine.SendEvent("up");
		}
		
		public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent("up");
		}

		#endregion
    }
}
