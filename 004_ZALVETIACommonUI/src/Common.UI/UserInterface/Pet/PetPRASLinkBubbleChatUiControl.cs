/*
 * Wraps a speech bubble that holds a message and a single button. Callers set the texts, switch
 * the bubble between default, show and hide, and subscribe to Clicked to learn when the button is
 * pressed; the button's own click is relayed to Clicked once OnInitialize has run.
 */
namespace ZALVETIA.Common.UI.UserInterface.Pet {
    using Monosyne.Fsm;
    using Monosyne.Scene.Common;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using System;

    [SceneResource("PetCommon/MainPage/prasLinkBubbleChat.object", AsyncStates.iPhoneHD)]
    // ReSharper disable once InconsistentNaming
    public class PetPRASLinkBubbleChatUiControl : UiControl {
        // ReSharper disable InconsistentNaming
        protected LinearLayoutGroupNode _blob;
        protected ControlNode _bubbleChatStates;
        protected MultilineBitmapTextNode _bubbleText;

        protected ButtonNode _letsGoBtn;
        protected BitmapTextNode _btnName;
        // ReSharper restore InconsistentNaming

        public PetPRASLinkBubbleChatUiControl(AbstractNode rootNode)
            : base(rootNode) {
        }

        public event Action Clicked;

        protected override void OnInitialize() {
            base.OnInitialize();
            // Handlers attach to this control rather than to the button. The lambda reads Clicked
            // at click time, so handlers added later still run, and with no handler attached a
            // click does nothing. This needs _letsGoBtn to be assigned already.
            _letsGoBtn.Clicked += () => Clicked?.Invoke();
        }

        public void SetBubbleChatMessage(string message) {
            _bubbleText.TextRenderer.Text = message;
        }

        public void SetButtonText(string text) {
            _btnName.TextRenderer.Text = text;
        }

        public void BubbleChatStates_Default() {
            _bubbleChatStates.StateMachine.SendEvent(States.Default);
        }

        public void BubbleChatStates_Show() {
            _bubbleChatStates.StateMachine.SendEvent(States.Show);
        }

        public void BubbleChatStates_Hide() {
            _bubbleChatStates.StateMachine.SendEvent(States.Hide);
        }

        /// <summary>
        /// Sends up to the button's own state machine, not to the bubble machine.
        /// </summary>
        public void LetsGoBtn_Up() {
            _letsGoBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// The lookups are nested: the bubble machine lies under Blob, the text and the button lie
        /// under the machine, and the label lies under the button, so each line needs the node
        /// found by the one before.
        /// </summary>
        protected override void InitializeComponents() {
            _blob = _sceneObject.FindById<LinearLayoutGroupNode>("Blob");
            _bubbleChatStates = _blob.FindById<ControlNode>("bubbleChatStates");
            _bubbleText = _bubbleChatStates.FindById<MultilineBitmapTextNode>("bubbleText");
            _letsGoBtn = _bubbleChatStates.FindById<ButtonNode>("letsGoBtn");
            _btnName = _letsGoBtn.FindById<BitmapTextNode>("btnName");
            base.InitializeComponents();
        }

        // ReSharper disable once InconsistentNaming
        public static class States {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
        }
    }
}
