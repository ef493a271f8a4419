/*
 * Wraps the race welcome popup scene and exposes its button, holders and state machines to
 * callers. InitializeComponents resolves the node tree starting at "introScreenStates", and
 * OnInitialize hooks the call-to-action button so that a click raises LetsGoButtonClick. The FSM
 * methods send fixed event strings to five separate machines: the intro screen, the character
 * spine, the animation controller, the button and the text states. Public properties give read
 * access to the found holders so other code can place or change content inside them.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
    [SceneResource("Legions2/RaceWelcomePopup/scene.object")]
    public class Legions2RaceStartPopup : PopupV3Layout<Unit>
    {
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The lambda reads LetsGoButtonClick at click time, so handlers added after this line
            // still run, and the null-conditional call skips raising the event when nothing is
            // subscribed.
            _ctaBtn.Clicked += () => { LetsGoButtonClick?.Invoke(); };
        }

        public event Action LetsGoButtonClick;

        /// <summary>
        /// Holds the same values as the literals passed in the FSM methods below. Those methods use
        /// the literals directly, so changing a constant here does not change what they send.
        /// </summary>
        public static class States
        {
            public const String Show = "show";
            public const String Hide = "hide";
            public const String Empty = "empty";
            public const String Default = "default";
            public const String BlackScreen = "black_screen";
            public const String Idle = "idle";
            public const String Intro = "intro";
            public const String BlackScreenRepeat = "black_screen_repeat";
            public const String IdleRepeat = "idle_repeat";
            public const String IntroRepeat = "intro_repeat";
            public const String Up = "up";
            public const String Txt1 = "txt1";
            public const String Txt2 = "txt2";
        }

        public ContainerNode ButtonContainer { get { return _buttonContainer; } }
        public ContainerNode BtnRegularHolder { get { return _btnRegularHolder; } }
        public ContainerNode BtnHoverHolder { get { return _btnHoverHolder; } }
        public ContainerNode BtnDownHolder { get { return _btnDownHolder; } }
        public RenderStatesNode LogoHolder { get { return _logoHolder; } }
        public ContainerNode Txt1Holder { get { return _txt1Holder; } }
        public ContainerNode TxtLine2Holder { get { return _txtLine2Holder; } }
        /// <summary>
        /// The backing field is a RenderStatesNode, returned here typed as ContainerNode.
        /// </summary>
        public ContainerNode TextFieldsContainer { get { return _textFieldsContainer; } }

        #region FSM

        /// <summary>
        /// Show, hide and empty go to the top-level intro screen machine, under which every other
        /// node in InitializeComponents is found, directly or through a child.
        /// </summary>
        public void IntroScreenStates_Show ()
        {
        	_introScreenStates.StateMachine.SendEvent ("show");
        }

        public void IntroScreenStates_Hide ()
        {
        	_introScreenStates.StateMachine.SendEvent ("hide");
        }

        public void IntroScreenStates_Empty ()
        {
        	_introScreenStates.StateMachine.SendEvent ("empty");
        }

        public void CharacterSpine_Default ()
        {
            _characterSpine.StateMachine.SendEvent("default");
        }

        public void CharacterSpine_BlackScreen ()
        {
            _characterSpine.StateMachine.SendEvent("black_screen");
        }

        public void CharacterSpine_Idle ()
        {
            _characterSpine.StateMachine.SendEvent("idle");
        }

        public void CharacterSpine_Intro ()
        {
            _characterSpine.StateMachine.SendEvent("intro");
        }

        /// <summary>
        /// The repeat variants send their own event names, which are distinct from black_screen,
        /// idle and intro.
        /// </summary>
        public void CharacterSpine_BlackScreenRepeat ()
        {
            _characterSpine.StateMachine.SendEvent("black_screen_repeat");
        }

        public void CharacterSpine_IdleRepeat ()
        {
            _characterSpine.StateMachine.SendEvent("idle_repeat");
        }

        public void CharacterSpine_IntroRepeat ()
        {
            _characterSpine.StateMachine.SendEvent("intro_repeat");
        }

        public void AnimController_Intro ()
        {
            _animController.StateMachine.SendEvent("intro");
        }

        public void AnimController_Idle ()
        {
            _animController.StateMachine.SendEvent("idle");
        }

        public void CtaBtn_Up ()
        {
            _ctaBtn.StateMachine.SendEvent ("up");
        }

        /// <summary>
        /// Switches the text machine found under the text fields container between its txt1 and
        /// txt2 events.
        /// </summary>
        public void TextStates_Txt1 ()
        {
            _textStates.StateMachine.SendEvent("txt1");
        }

        public void TextStates_Txt2 ()
        {
            _textStates.StateMachine.SendEvent("txt2");
        }

        #endregion

        protected ControlNode _introScreenStates;
        protected ControlNode _characterSpine;
        protected ControlNode _animController;
        protected ContainerNode _buttonContainer;
        protected RenderStatesNode _textFieldsContainer;
        protected RenderStatesNode _logoHolder;
        protected ButtonNode _ctaBtn;
        protected ContainerNode _txtLine2Holder;
        protected ControlNode _textStates;
        protected ContainerNode _btnRegularHolder;
        protected ContainerNode _btnHoverHolder;
        protected ContainerNode _btnDownHolder;
        protected ContainerNode _txt1Holder;
        protected ContainerNode _txt2Holder;

        public Legions2RaceStartPopup(ContainerNode node)
            : base(node)
        {
        }

        #region Initialization

        /// <summary>
        /// Lookups chain from parent to child: _ctaBtn needs _buttonContainer, the three button
        /// holders need _ctaBtn, and the two text holders need _textStates. Moving a line above its
        /// parent's lookup would make it search from a null node.
        /// </summary>
        protected override void InitializeComponents()
        {
            _introScreenStates = _sceneObject.FindById<ControlNode>("introScreenStates");
            _characterSpine = _introScreenStates.FindById<ControlNode>("characterSpine");
            _animController = _introScreenStates.FindById<ControlNode>("animController");
            _buttonContainer = _introScreenStates.FindById<ContainerNode>("buttonContainer");
            _textFieldsContainer = _introScreenStates.FindById<RenderStatesNode>("textFieldsContainer");
            _logoHolder = _introScreenStates.FindById<RenderStatesNode>("logoHolder");
            _ctaBtn = _buttonContainer.FindById<ButtonNode>("ctaBtn");
            _txtLine2Holder = _textFieldsContainer.FindById<ContainerNode>("txtLine2Holder");
            _textStates = _textFieldsContainer.FindById<ControlNode>("textStates");
            _btnRegularHolder = _ctaBtn.FindById<ContainerNode>("btnRegularHolder");
            _btnHoverHolder = _ctaBtn.FindById<ContainerNode>("btnHoverHolder");
            _btnDownHolder = _ctaBtn.FindById<ContainerNode>("btnDownHolder");
            _txt1Holder = _textStates.FindById<ContainerNode>("txt1Holder");
            _txt2Holder = _textStates.FindById<ContainerNode>("txt2Holder");

            base.InitializeComponents();
        }

        #endregion
    }
}
