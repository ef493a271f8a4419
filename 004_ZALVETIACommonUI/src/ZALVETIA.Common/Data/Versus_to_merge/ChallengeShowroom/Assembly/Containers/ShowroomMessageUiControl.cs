/*
 * Wraps the scene object for challenge showroom messages. InitializeComponents finds the
 * MessageType control and, inside it, the Message container and the TextType control. Each public
 * method sends one fixed event from States to the state machine of MessageType or TextType. The
 * kind of message and the kind of text are set by separate calls and do not depend on each other.
 * The methods need the fields that InitializeComponents fills.
 */
using ZALVETIA.Common.Model.UserCenter.ChallengeShowroom;
using Monosyne.Scene.V3;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

#pragma warning disable CS3013

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.Messages
{
    [SceneResource("ChallengeShowroom/ShowroomPopup/ErrorMessages.object", AsyncStates.Optional)]
    public class ShowroomMessageUiControl : UiControl, IContainerRoot
    {
        protected ControlNode _messageType;
        protected ContainerNode _message;
        protected ControlNode _textType;
        
        public ShowroomMessageUiControl(AbstractNode rootNode) : base(rootNode)
        {

        }

        /// <summary>
        /// The MessageType_ methods switch what the MessageType control shows, using the Init,
        /// LoadError and CompleteChallenge events.
        /// </summary>
        public void MessageType_Init()
        {
            _messageType.StateMachine.SendEvent(States.Init);
        }

        public void MessageType_LoadError()
        {
            _messageType.StateMachine.SendEvent(States.LoadError);
        }

        public void MessageType_CompleteChallenge()
        {
            _messageType.StateMachine.SendEvent(States.CompleteChallenge);
        }

        /// <summary>
        /// The TextType_ methods act on the TextType control found inside MessageType. The text
        /// kind is changed by its own calls, apart from the message kind.
        /// </summary>
        public void TextType_Medal()
        {
            _textType.StateMachine.SendEvent(States.Medal);
        }
        
        public void TextType_Daily()
        {
            _textType.StateMachine.SendEvent(States.Daily);
        }
        
        public void TextType_Explorer()
        {
            _textType.StateMachine.SendEvent(States.Explorer);
        }
        
        public void TextType_Power()
        {
            _textType.StateMachine.SendEvent(States.Power);
        }
        
        public void TextType_Master()
        {
            _textType.StateMachine.SendEvent(States.Master);
        }
        
        public void TextType_Special()
        {
            _textType.StateMachine.SendEvent(States.Special);
        }

        protected override void InitializeComponents()
        {
            // Message and TextType are looked up inside MessageType, not the whole scene, so in
            // the scene file they must lie under it. The base call runs after the fields are set.
            _messageType = _sceneObject.FindById<ControlNode>("MessageType");
            _message = _messageType.FindById<ContainerNode>("Message");
            _textType = _messageType.FindById<ControlNode>("TextType"); 

            base.InitializeComponents();
        }

        /// <summary>
        /// Explicit implementation that gives IContainerRoot the same root node as the base
        /// control.
        /// </summary>
        AbstractNode IContainerRoot.Root => base.Root;
        
        /// <summary>
        /// The event names sent to the two state machines. They are compared as exact strings, so
        /// they must match the events named in the scene.
        /// </summary>
        public static class States
        {
            public const string Init = "init";
            public const string LoadError = "load_error";
            public const string CompleteChallenge = "complete_challenge";
            public const string Medal = "medal";
            public const string Daily = "daily";
            public const string Explorer = "explorer";
            public const string Power = "power";
            public const string Master = "master";
            public const string Special = "special";
        }
    }
}
