/*
 * Finds the buy button, the sale button with its time text, and the buy button's background
 * control with the holder inside it, then exposes them to the owner. The sale button and the
 * background are switched between their states by sending events to their state machines.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.TopPanel
{
    /// <summary>
    /// The top panel's buy block: the buy coins button, the sale button with its time left, and the button's background
    /// (normal, or a custom image of the running sale).
    /// </summary>
    [SceneResource("Panels/Top/buyButton.object")]
    public class TopPanelBuyButton : UiControl
    {
        /// <summary>
        /// Event names sent to the sale button ("up", "hide") and to the background control
        /// ("normal", "custom").
        /// </summary>
        public static class States
        {
            public const string Up = "up";
            public const string Hide = "hide";
            public const string Normal = "normal";
            public const string Custom = "custom";
        }

        protected ButtonNode _buyBtn;
        protected ButtonNode _saleBtn;
        protected BitmapTextNode _saleTimeText;
        protected ControlNode _buttonBackground;
        protected ContainerNode _buttonBgHolder;

        public TopPanelBuyButton(AbstractNode rootNode) : base(rootNode)
        {
        }

        public ButtonNode BuyButton => _buyBtn;
        public ButtonNode SaleButton => _saleBtn;
        public BitmapTextNode SaleTimeText => _saleTimeText;
        /// <summary>
        /// The holder sits inside the background control and is exposed to the owner.
        /// </summary>
        public ContainerNode ButtonBgHolder => _buttonBgHolder;

        public void SaleBtn_Up() => _saleBtn.StateMachine.SendEvent(States.Up);
        public void SaleBtn_Hide() => _saleBtn.StateMachine.SendEvent(States.Hide);
        public void ButtonBackground_Normal() => _buttonBackground.StateMachine.SendEvent(States.Normal);
        public void ButtonBackground_Custom() => _buttonBackground.StateMachine.SendEvent(States.Custom);

        protected override void InitializeComponents()
        {
            _buyBtn = _sceneObject.FindById<ButtonNode>("BuyBtn");
            _saleBtn = _sceneObject.FindById<ButtonNode>("SaleBtn");
            // The lookups are nested and ordered: the time text is searched inside the sale
            // button, the background inside the buy button, and the holder inside the background.
            // Each node therefore has to be found before the next search starts.
            _saleTimeText = _saleBtn.FindById<BitmapTextNode>("SaleTimeText");
            _buttonBackground = _buyBtn.FindById<ControlNode>("ButtonBackground");
            _buttonBgHolder = _buttonBackground.FindById<ContainerNode>("ButtonBgHolder");
            base.InitializeComponents();
        }
    }
}
