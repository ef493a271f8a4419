/*
 * Binds the pachinko mini-game confirmation popup to its scene nodes and turns its two button
 * clicks into the OnBuyClicked and OnCloseBtnClicked events. InitializeComponents resolves every
 * node under areYouSureStates before the base class runs, and OnInitialize then hooks the buttons,
 * so the nodes must exist by then. The other methods push state-machine events. CloseAnimation
 * posts hide and returns an awaitable task, while the Show, Hide and Up helpers send their events
 * and return nothing.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Pachinko
{
    [SceneResource("Pachinko/MiniGame/areYouSure.object")]
    public class PachinkoAreYouSurePopup : PopupV3Layout<Unit>
    {
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";

            public const string Up = "up";
        }

        public event Action OnBuyClicked;
        public event Action OnCloseBtnClicked;

        #region Nodes

        protected ControlNode _areYouSureStates;

        protected ButtonNode _buyButton;

        protected BitmapTextNode _amountTxt;

        protected ButtonNode _buttonAreYouShure;
        #endregion

        public PachinkoAreYouSurePopup(ContainerNode node)
            : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The lambdas read the events at click time, so subscribers added after initialization
            // are still notified, and a click with no subscriber does nothing.
            _buyButton.Clicked += () => OnBuyClicked?.Invoke();
            _buttonAreYouShure.Clicked += () => OnCloseBtnClicked?.Invoke();
        }

        public Task CloseAnimation()
        {
            // Unlike AreYouSureStates_Hide, which sends the same event and returns nothing, this
            // lets a caller await the hide transition.
            return _areYouSureStates.PostStateMachineEventAsync(States.Hide);
        }

        public void SetCoins(string coins)
        {
            _amountTxt.TextRenderer.Text = coins;
        }

        public void AreYouSureStates_Show()
        {
            _areYouSureStates.StateMachine.SendEvent("show");
        }

        public void AreYouSureStates_Hide()
        {
            _areYouSureStates.StateMachine.SendEvent("hide");
        }

        public void BuyButton_Up()
        {
            _buyButton.StateMachine.SendEvent("up");
        }

        public void ButtonAreYouShure_Up()
        {
            _buttonAreYouShure.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            _areYouSureStates = _sceneObject.FindById<ControlNode>("areYouSureStates");
            _buyButton = _areYouSureStates.FindById<ButtonNode>("buyButton");
            _amountTxt = _areYouSureStates.FindById<BitmapTextNode>("amountTxt");
            _buttonAreYouShure = _areYouSureStates.FindById<ButtonNode>("buttonAreYouShure");

            base.InitializeComponents();
        }
    }
}
