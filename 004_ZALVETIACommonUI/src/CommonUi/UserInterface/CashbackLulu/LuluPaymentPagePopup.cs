/*
 * Wraps the payment page popup scene, a buy screen with a price, reward holders and a countdown
 * badge. InitializeComponents finds the nodes by id, the three Timer overrides hand the badge's
 * hours, minutes and seconds text nodes to the timer base class, and BuyButtonClicked forwards
 * subscriptions to the buy button. StartPaymentPage plays the intro synchronously.
 * ShowDecliningTimerBadge and HideDecliningTimerBadge switch the badge through its own state
 * machine. PaymentPageOutro posts the outro with the caller's token and returns a task to await.
 */
namespace ZALVETIA.Common.UI.UserInterface.CashbackLulu
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;

    [SceneResource("CashbackLulu/Popup/payment.object", AsyncStates.TextureLoading)]
    public class LuluPaymentPagePopup : UiControlWithTimerBase
    {
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Up = "up";
            public const string Show = "show";
            public const string Hide = "hide";
        }

        protected ControlNode _payment;
        protected ControlNode _paymentAnimStates;
        protected ButtonNode _buyButton;
        protected ControlNode _spinForBadge;
        protected LinearLayoutGroupNode _prizeLineCoin;
        protected RenderStatesNode _benefitsIconsHolder;
        protected BitmapTextNode _priceTxt;
        protected ContainerNode _spinBadge;
        protected MultilineBitmapTextNode _hours;
        protected MultilineBitmapTextNode _minutes;
        protected MultilineBitmapTextNode _seconds;

        /// <summary>
        /// The base class reads these three nodes. They stay null until InitializeComponents
        /// assigns them, which it does before calling base.InitializeComponents.
        /// </summary>
        protected override AbstractTextRendererNode TimerHours => _hours;

        protected override AbstractTextRendererNode TimerMinutes => _minutes;

        protected override AbstractTextRendererNode TimerSeconds => _seconds;

        public LinearLayoutGroupNode RewardCoinsHolder => _prizeLineCoin;

        public RenderStatesNode RewardIconsHolder => _benefitsIconsHolder;

        public event Action BuyButtonClicked
        {
            // Forwards to the button's own Clicked event, so _buyButton must be assigned before
            // anyone subscribes, or a null reference is thrown.
            add => _buyButton.Clicked += value;
            remove => _buyButton.Clicked -= value;
        }

        public LuluPaymentPagePopup(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public void StartPaymentPage()
        {
            PaymentAnimStates_Intro();
        }

        public void SetSpinPrice(double amount)
        {
            _priceTxt.TextRenderer.Text = amount.ToCommaSeparatedStringWithFractional();
        }

        /// <summary>
        /// The timer text nodes are found inside this badge node. These two methods only send Show
        /// or Hide to the badge and do nothing with the timer base.
        /// </summary>
        public void ShowDecliningTimerBadge()
        {
            SpinForBadge_Show();
        }

        public void HideDecliningTimerBadge()
        {
            SpinForBadge_Hide();
        }

        public void DisableBuyButton()
        {
            // Sets the button's Disabled property directly, while the collect popup disables its
            // button by sending a state event.
            _buyButton.Disabled = true;
        }

        public Task PaymentPageOutro(CancellationToken cancellationToken)
        {
            return _paymentAnimStates.PostStateMachineEventAsync(States.Outro, cancellationToken);
        }

        public void PaymentAnimStates_Empty()
        {
            _paymentAnimStates.StateMachine.SendEvent(States.Empty);
        }

        public void PaymentAnimStates_Intro()
        {
            _paymentAnimStates.StateMachine.SendEvent(States.Intro);
        }

        public void PaymentAnimStates_Static()
        {
            _paymentAnimStates.StateMachine.SendEvent(States.Static);
        }

        public void PaymentAnimStates_Outro()
        {
            _paymentAnimStates.StateMachine.SendEvent(States.Outro);
        }

        public void BuyButton_Up()
        {
            _buyButton.StateMachine.SendEvent(States.Up);
        }

        public void SpinForBadge_Show()
        {
            _spinForBadge.StateMachine.SendEvent(States.Show);
        }

        public void SpinForBadge_Hide()
        {
            _spinForBadge.StateMachine.SendEvent(States.Hide);
        }

        protected override void InitializeComponents()
        {
            _payment = _sceneObject.FindById<ControlNode>("payment");
            _paymentAnimStates = _payment.FindById<ControlNode>("paymentAnimStates");
            _buyButton = _paymentAnimStates.FindById<ButtonNode>("buyButton");
            // Ids are matched as written, and SpinForBadge and SpinBadge start with a capital
            // letter, unlike the other ids in this scene.
            _spinForBadge = _paymentAnimStates.FindById<ControlNode>("SpinForBadge");
            _prizeLineCoin = _paymentAnimStates.FindById<LinearLayoutGroupNode>("prizeLineCoin");
            _benefitsIconsHolder = _paymentAnimStates.FindById<RenderStatesNode>("benefitsIconsHolder");
            _priceTxt = _buyButton.FindById<BitmapTextNode>("priceTxt");
            _spinBadge = _spinForBadge.FindById<ContainerNode>("SpinBadge");
            // The three timer text nodes come from _spinBadge, which comes from _spinForBadge, so
            // this chain must run in this order.
            _hours = _spinBadge.FindById<MultilineBitmapTextNode>("hours");
            _minutes = _spinBadge.FindById<MultilineBitmapTextNode>("minutes");
            _seconds = _spinBadge.FindById<MultilineBitmapTextNode>("seconds");

            // Runs after the timer nodes are set, so the overridden Timer properties are already
            // filled when the base initializes.
            base.InitializeComponents();
        }
    }
}
