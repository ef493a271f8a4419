/*
 * Wraps a confirmation popup scene with a buy button and a no-thanks button. InitializeComponents
 * finds the nodes by id, the two public events forward subscriptions to the buttons, and the
 * remaining methods write the price text and send named events to the state machines of the popup,
 * its overlay and the buttons. ShowAreYouSure starts the popup's intro synchronously, while
 * HideAreYouSure posts the outro and returns a task the caller can await. The overlay states are
 * driven separately, and the show and hide methods do not touch them.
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
    using Slots.Common.Screen;

    [SceneResource("CashbackLulu/Popup/areYouSure.object", AsyncStates.TextureLoading)]
    public class LuluAreYouSurePopup : UiControl
    {
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Hide = "hide";
            public const string Up = "up";
        }

        protected ControlNode _areYouSure;
        protected ControlNode _areYouSureOverlayerStates;
        protected ControlNode _areYouSurePopup;
        protected ButtonNode _noThanksBtn;
        protected ButtonNode _buyButton;
        protected ContainerNode _scaleReward;
        protected BitmapTextNode _priceTxt;
        protected LinearLayoutGroupNode _prizeLineCoin;

        /// <summary>
        /// Subscribers are attached to the button's own Clicked event, so _buyButton must be
        /// assigned first. Subscribing before InitializeComponents throws a null reference, and the
        /// same holds for NoThanksButtonClicked.
        /// </summary>
        public event Action BuyButtonClicked
        {
            add => _buyButton.Clicked += value;
            remove => _buyButton.Clicked -= value;
        }

        public event Action NoThanksButtonClicked
        {
            add => _noThanksBtn.Clicked += value;
            remove => _noThanksBtn.Clicked -= value;
        }

        /// <summary>
        /// Exposes the coin layout group, which sits inside _scaleReward, so callers can fill it
        /// with reward content.
        /// </summary>
        public LinearLayoutGroupNode RewardHolder => _prizeLineCoin;

        public LuluAreYouSurePopup(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public void ShowAreYouSure()
        {
            AreYouSurePopup_Intro();
        }

        public Task HideAreYouSure()
        {
            // Passes a default token, so this outro cannot be cancelled through this call, unlike
            // the token-taking outros of the other Lulu popups.
            return _areYouSurePopup.PostStateMachineEventAsync(States.Outro, default(CancellationToken));
        }

        public void SetSpinPrice(double price)
        {
            // The price text node is found inside the buy button, so the price shows on the button
            // itself.
            _priceTxt.TextRenderer.Text = price.ToCommaSeparatedStringWithFractional();
        }

        public void AreYouSureOverlayerStates_Empty()
        {
            _areYouSureOverlayerStates.StateMachine.SendEvent(States.Empty);
        }

        public void AreYouSureOverlayerStates_Intro()
        {
            _areYouSureOverlayerStates.StateMachine.SendEvent(States.Intro);
        }

        public void AreYouSureOverlayerStates_Static()
        {
            _areYouSureOverlayerStates.StateMachine.SendEvent(States.Static);
        }

        public void AreYouSureOverlayerStates_Outro()
        {
            _areYouSureOverlayerStates.StateMachine.SendEvent(States.Outro);
        }

        public void AreYouSurePopup_Hide()
        {
            _areYouSurePopup.StateMachine.SendEvent(States.Hide);
        }

        public void AreYouSurePopup_Intro()
        {
            _areYouSurePopup.StateMachine.SendEvent(States.Intro);
        }

        public void AreYouSurePopup_Static()
        {
            _areYouSurePopup.StateMachine.SendEvent(States.Static);
        }

        public void AreYouSurePopup_Outro()
        {
            _areYouSurePopup.StateMachine.SendEvent(States.Outro);
        }

        public void NoThanksBtn_Up()
        {
            _noThanksBtn.StateMachine.SendEvent(States.Up);
        }

        public void BuyButton_Up()
        {
            _buyButton.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            // Lookups are chained: the overlay and popup are found under _areYouSure, the buttons
            // and reward container under _areYouSurePopup, the price under _buyButton and the coin
            // line under _scaleReward. Each parent must be found before its children, so the order
            // cannot be rearranged freely.
            _areYouSure = _sceneObject.FindById<ControlNode>("areYouSure");
            _areYouSureOverlayerStates = _areYouSure.FindById<ControlNode>("areYouSureOverlayerStates");
            _areYouSurePopup = _areYouSure.FindById<ControlNode>("areYouSurePopup");
            _noThanksBtn = _areYouSurePopup.FindById<ButtonNode>("noThanksBtn");
            _buyButton = _areYouSurePopup.FindById<ButtonNode>("buyButton");
            _scaleReward = _areYouSurePopup.FindById<ContainerNode>("scaleReward");
            _priceTxt = _buyButton.FindById<BitmapTextNode>("priceTxt");
            _prizeLineCoin = _scaleReward.FindById<LinearLayoutGroupNode>("prizeLineCoin");

            base.InitializeComponents();
        }
    }
}
