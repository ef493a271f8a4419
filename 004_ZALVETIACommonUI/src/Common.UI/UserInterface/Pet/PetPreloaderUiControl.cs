/*
 * Preloader popup that shows a message and a content animation. InitializeComponents finds the
 * outer preloaderStates node and, beneath it, the content machine and the message text. Callers
 * then set the text and send default, appear, idle or the two repeat variants to the content
 * machine.
 */
namespace ZALVETIA.Common.UI.UserInterface.Pet {
    using Monosyne.Scene.Common;
    using Monosyne.Scene.V3;
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using Monosyne.Fsm;
    using Slots.Common.Scene.Resources;

    [DynamicSceneResource("{PetCommon/Preloader}/preloader.object", AsyncStates.iPhoneHD)]
    // ReSharper disable once InconsistentNaming
    public class PetPreloaderUiControl : PopupV3Layout<Monosyne.Unit> {
        // ReSharper disable InconsistentNaming
        protected ControlNode _preloaderStates;
        protected ControlNode _preloaderContent;
        protected BitmapTextNode _messageText;
        // ReSharper restore InconsistentNaming

        public PetPreloaderUiControl(ContainerNode node) : base(node) {
        }

        /// <summary>
        /// Writes the text at once, whichever content state is active.
        /// </summary>
        public void SetPreloaderMessage(string value) {
            _messageText.TextRenderer.Text = value;
        }

        public void PreloaderContent_Default() {
            _preloaderContent.StateMachine.SendEvent(States.Default);
        }

        public void PreloaderContent_Appear() {
            _preloaderContent.StateMachine.SendEvent(States.Appear);
        }

        public void PreloaderContent_Idle() {
            _preloaderContent.StateMachine.SendEvent(States.Idle);
        }

        public void PreloaderContent_AppearRepeat() {
            _preloaderContent.StateMachine.SendEvent(States.AppearRepeat);
        }

        public void PreloaderContent_IdleRepeat() {
            _preloaderContent.StateMachine.SendEvent(States.IdleRepeat);
        }

        // ReSharper disable once InconsistentNaming
        public static class States {
            public const string Default = "default";
            public const string Appear = "appear";
            public const string Idle = "idle";
            public const string AppearRepeat = "appear_repeat";
            public const string IdleRepeat = "idle_repeat";
        }

        /// <summary>
        /// Both the content node and the message text are looked up under preloaderStates, so that
        /// node must be found first.
        /// </summary>
        protected override void InitializeComponents() {
            _preloaderStates = _sceneObject.FindById<ControlNode>("preloaderStates");
            _preloaderContent = _preloaderStates.FindById<ControlNode>("preloaderContent");
            _messageText = _preloaderStates.FindById<BitmapTextNode>("messageText");
            base.InitializeComponents();
        }
    }
}
