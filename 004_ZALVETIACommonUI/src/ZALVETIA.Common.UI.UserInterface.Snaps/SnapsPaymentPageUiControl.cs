/*
 * Binds a payment popup scene whose paymentPageStates node runs the intro and outro and holds the
 * buy button, price and booster texts, two close buttons and reward holders. Callers fill the text
 * through SetPrice and SetBoostersAmount and fill the holders exposed as properties.
 * CloseButtonClicked hooks each handler to both the closeButton click and back navigation, so
 * either one reaches the same handler. Opening fires the intro without waiting, while closing
 * returns a task that completes when the outro event finishes.
 */
namespace ZALVETIA.Common.UI.UserInterface.Snaps
{
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using ZALVETIA.Common.UI.UserInterface.Snaps.Models;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    [SceneResource("Snaps/PaymentPage/scene.object")]
    public class SnapsPaymentPageUiControl : PopupV3Layout<SnapsPopUpScreenResult>
    {
        protected ControlNode _paymentPageStates;
        protected RenderStatesNode _backgroundHolder;
        protected RenderStatesNode _benefitsIconsHolder;
        protected LinearLayoutGroupNode _prizeLineCoin;
        protected ButtonNode _buyButton;
        protected BitmapTextNode _boostersAmountTxt;
        protected ButtonNode _close;
        protected ButtonNode _closeButton;
        protected BitmapTextNode _priceTxt;

        public LinearLayoutGroupNode RewardCoinsHolder => _prizeLineCoin;
        public RenderStatesNode RewardIconsHolder => _benefitsIconsHolder;
        public ContainerNode BackgroundHolder => _backgroundHolder;

        /// <summary>
        /// Each handler is added to or removed from both sources together. Adding the same handler
        /// twice subscribes it twice to each, so one click or back press invokes it twice.
        /// </summary>
        public event Action CloseButtonClicked
        {
            add
            {
                _closeButton.Clicked += value;
                // NavigatedBack is raised only from OnNavigateBack, which is how the back action
                // reaches close handlers.
                NavigatedBack += value;
            }
            remove
            {
                _closeButton.Clicked -= value;
                NavigatedBack -= value;
            }
        }

        public event Action BuyButtonClicked
        {
            add => _buyButton.Clicked += value;
            remove => _buyButton.Clicked -= value;
        }

        /// <summary>
        /// Private backing event; subscribers reach it only through CloseButtonClicked.
        /// </summary>
        private event Action NavigatedBack;

        public SnapsPaymentPageUiControl(ContainerNode node) : base(node) { }

        public static class States
        {
            public const String Hide = "hide";
            public const String Intro = "intro";
            public const String Static = "static";
            public const String Outro = "outro";
            public const String Up = "up";
        }

        public void OpenPaymentPage() => PaymentPageStates_Intro();

        /// <summary>
        /// Returns the posted outro task directly, so cancellation depends only on the token passed
        /// to PostStateMachineEventAsync.
        /// </summary>
        public Task ClosePaymentPageWithOutro(CancellationToken token) => _paymentPageStates.PostStateMachineEventAsync(States.Outro, token);

        public void SetPrice(Double price)
        {
            // The price text sits inside the buy button node.
            _priceTxt.TextRenderer.Text = price.ToCommaSeparatedStringWithFractional();
        }

        public void SetBoostersAmount(Int64 amount)
        {
            // Plain ToString uses the current culture without digit grouping, so 1500 shows as
            // "1500".
            _boostersAmountTxt.TextRenderer.Text = amount.ToString();
        }

        /// <summary>
        /// Returning true reports the back action as handled, even when no close handler is
        /// subscribed and the invoke does nothing.
        /// </summary>
        public override Boolean OnNavigateBack()
        {
            NavigatedBack?.Invoke();
            return true;
        }

        public void PaymentPageStates_Hide() => _paymentPageStates.StateMachine.SendEvent(States.Hide);
        public void PaymentPageStates_Intro() => _paymentPageStates.StateMachine.SendEvent(States.Intro);
        public void PaymentPageStates_Static() => _paymentPageStates.StateMachine.SendEvent(States.Static);
        public void PaymentPageStates_Outro() => _paymentPageStates.StateMachine.SendEvent(States.Outro);
        public void BuyButton_Up() => _buyButton.StateMachine.SendEvent(States.Up);
        public void Close_Up() => _close.StateMachine.SendEvent(States.Up);
        public void CloseButton_Up() => _closeButton.StateMachine.SendEvent(States.Up);

        protected override void InitializeComponents()
        {
            // _priceTxt is looked up under _buyButton, so the buy button must be resolved before
            // it. Every other node is found under paymentPageStates, which is resolved first.
            _paymentPageStates = _sceneObject.FindById<ControlNode>("paymentPageStates");
            _backgroundHolder = _paymentPageStates.FindById<RenderStatesNode>("backgroundHolder");
            _benefitsIconsHolder = _paymentPageStates.FindById<RenderStatesNode>("benefitsIconsHolder");
            _prizeLineCoin = _paymentPageStates.FindById<LinearLayoutGroupNode>("prizeLineCoin");
            _buyButton = _paymentPageStates.FindById<ButtonNode>("buyButton");
            _priceTxt = _buyButton.FindById<BitmapTextNode>("priceTxt");
            _boostersAmountTxt = _paymentPageStates.FindById<BitmapTextNode>("boostersAmountTxt");
            _close = _paymentPageStates.FindById<ButtonNode>("close");
            _closeButton = _paymentPageStates.FindById<ButtonNode>("closeButton");
            base.InitializeComponents();
        }
    }
}
