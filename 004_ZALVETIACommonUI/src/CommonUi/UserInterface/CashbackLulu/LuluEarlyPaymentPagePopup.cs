/*
 * Wraps the keep-playing popup scene, which offers a spin-now purchase or a choice to keep
 * playing. InitializeComponents finds the nodes by id, two events forward subscriptions to the two
 * buttons, and the other methods set the price text and send named events to the animation states
 * and buttons. StartEarlyPaymentPage plays the intro synchronously, and EarlyPaymentPageOutro
 * posts the outro with the caller's token and returns a task to await. Callers fill in reward
 * coins and icons through the two holder properties.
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

    [SceneResource("CashbackLulu/Popup/keepPlaying.object", AsyncStates.TextureLoading)]
    public class LuluEarlyPaymentPagePopup : UiControl
    {
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Up = "up";
        }

        protected ControlNode _keepPlaying;
        protected ControlNode _keepPlayingAnimStates;
        protected ButtonNode _btnKeepPlaying;
        protected ButtonNode _btnSpinNow;
        protected LinearLayoutGroupNode _prizeLineCoin;
        protected RenderStatesNode _benefitsIconsHolder;
        protected BitmapTextNode _spinNowTxt;

        /// <summary>
        /// Both holders are found directly under _keepPlayingAnimStates. The coin holder is a
        /// layout group, while the icon holder is a RenderStatesNode.
        /// </summary>
        public LinearLayoutGroupNode RewardCoinsHolder => _prizeLineCoin;

        public RenderStatesNode RewardIconsHolder => _benefitsIconsHolder;

        public event Action SpinNowButtonClicked
        {
            // Forwards to the button's own Clicked event, so subscribing throws a null reference
            // if done before InitializeComponents assigns _btnSpinNow. The same holds for
            // KeepPlayingButtonClicked.
            add => _btnSpinNow.Clicked += value;
            remove => _btnSpinNow.Clicked -= value;
        }

        public event Action KeepPlayingButtonClicked
        {
            add => _btnKeepPlaying.Clicked += value;
            remove => _btnKeepPlaying.Clicked -= value;
        }

        public LuluEarlyPaymentPagePopup(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public void StartEarlyPaymentPage()
        {
            KeepPlayingAnimStates_Intro();
        }

        public void SetSpinPrice(double price)
        {
            // The text node lives inside the spin-now button, so the price is shown on that
            // button.
            _spinNowTxt.TextRenderer.Text = price.ToCommaSeparatedStringWithFractional();
        }

        public Task EarlyPaymentPageOutro(CancellationToken cancellationToken)
        {
            return _keepPlayingAnimStates.PostStateMachineEventAsync(States.Outro, cancellationToken);
        }

        public void KeepPlayingAnimStates_Empty()
        {
            _keepPlayingAnimStates.StateMachine.SendEvent(States.Empty);
        }

        public void KeepPlayingAnimStates_Intro()
        {
            _keepPlayingAnimStates.StateMachine.SendEvent(States.Intro);
        }

        public void KeepPlayingAnimStates_Static()
        {
            _keepPlayingAnimStates.StateMachine.SendEvent(States.Static);
        }

        public void KeepPlayingAnimStates_Outro()
        {
            _keepPlayingAnimStates.StateMachine.SendEvent(States.Outro);
        }

        public void BtnKeepPlaying_Up()
        {
            _btnKeepPlaying.StateMachine.SendEvent(States.Up);
        }

        public void BtnSpinNow_Up()
        {
            _btnSpinNow.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            // Every node except the price text is searched under _keepPlayingAnimStates, and the
            // price text is searched under _btnSpinNow, so those two must be found before the
            // rest.
            _keepPlaying = _sceneObject.FindById<ControlNode>("keepPlaying");
            _keepPlayingAnimStates = _keepPlaying.FindById<ControlNode>("keepPlayingAnimStates");
            _btnKeepPlaying = _keepPlayingAnimStates.FindById<ButtonNode>("btnKeepPlaying");
            _btnSpinNow = _keepPlayingAnimStates.FindById<ButtonNode>("btnSpinNow");
            _prizeLineCoin = _keepPlayingAnimStates.FindById<LinearLayoutGroupNode>("prizeLineCoin");
            _benefitsIconsHolder = _keepPlayingAnimStates.FindById<RenderStatesNode>("benefitsIconsHolder");
            _spinNowTxt = _btnSpinNow.FindById<BitmapTextNode>("spinNowTxt");

            base.InitializeComponents();
        }
    }
}
