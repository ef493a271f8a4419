/*
 * Represents one store item on the gem payment page as a layout element. It shows an amount and a
 * price, exposes its reward and tooltip holders, and forwards buy and tooltip click subscriptions
 * directly to the button nodes. The buy button can be switched between the "up" and "dis" states.
 * Nodes are resolved in InitializeComponents, so the events and setters need it to have run first.
 */
using System;
using System.Globalization;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Payment
{
    [SceneResource("Common/GemsPaymentPage/storeItem.object"), NotUniquePerMoment(3)]
    public class GemsPaymentPageStoreItemUiControl : LayoutElementUiControl
    {
        #region Node references
        protected ButtonNode _buyBtn;
        protected MultilineBitmapTextNode _topCoins;
        protected LinearLayoutGroupNode _rewardsHolder;
        protected ButtonNode _tooltipBtn;
        protected ControlNode _tooltipHolder;
        protected MultilineBitmapTextNode _valueTxt;


        #endregion

        #region Public Properties

        public LinearLayoutGroupNode RewardHolder => _rewardsHolder;

        /// <summary>
        /// A ControlNode exposed as a ContainerNode.
        /// </summary>
        public ContainerNode TooltipHolder => _tooltipHolder;

        #endregion
        #region Public Event
        /// <summary>
        /// Adds and removes go straight to the button's Clicked event. No delegate is stored on
        /// this control.
        /// </summary>
        public event Action BuyButtonClicked
        {
           add => _buyBtn.Clicked += value;
           remove => _buyBtn.Clicked -= value;
        }

         public event Action TooltipButtonClicked
        {
            add => _tooltipBtn.Clicked += value;
            remove => _tooltipBtn.Clicked -= value;
        }

        #endregion

        public GemsPaymentPageStoreItemUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        #region Public Methods

        /// <summary>
        /// Note the parameter order: price first, then amount. The amount goes to the top text
        /// through ToCommaSeparatedString. The price uses invariant culture, so 2.5 renders as
        /// "2.5".
        /// </summary>
        public void SetInfo(double price, long amount)
        {
            _topCoins.TextRenderer.Text = amount.ToCommaSeparatedString();
            _valueTxt.TextRenderer.Text = price.ToString(CultureInfo.InvariantCulture);
        }

        #endregion

        protected override void InitializeComponents()
        {
            _buyBtn = _sceneObject.FindById<ButtonNode>("buyBtn");
            _topCoins = _sceneObject.FindById<MultilineBitmapTextNode>("topCoins");
            _rewardsHolder = _sceneObject.FindById<LinearLayoutGroupNode>("rewardsHolder");
            _tooltipBtn = _sceneObject.FindById<ButtonNode>("tooltipBtn");
            _tooltipHolder = _sceneObject.FindById<ControlNode>("tooltipHolder");
            // The value text sits under the buy button, which is why the buy button is resolved
            // first.
            _valueTxt = _buyBtn.FindById<MultilineBitmapTextNode>("valueTxt");
            base.InitializeComponents();
        }

        #region FSM States & Events

		/// <summary>
		/// The constants match the literals sent by BuyBtn_Up and BuyBtn_Dis.
		/// </summary>
		public static class States
        {
			public const string Up = "up";
			public const string Dis = "dis";
		}
		public void BuyBtn_Up()
		{
			_buyBtn.StateMachine.SendEvent("up");
		}
		public void BuyBtn_Dis()
		{
			_buyBtn.StateMachine.SendEvent("dis");
		}

        public void TooltipBtn_Up()
		{
			_tooltipBtn.StateMachine.SendEvent("up");
		}
		#endregion
    }
}
