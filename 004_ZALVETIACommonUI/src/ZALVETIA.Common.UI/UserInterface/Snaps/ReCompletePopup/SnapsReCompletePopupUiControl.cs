/*
 * Binds the re-complete popup scene to code: it finds its animated nodes by id, exposes the text
 * and background holders for the caller to fill, and drives a "reCompleteStates" state machine
 * through hide, intro, static and outro. Enter and close clicks are exposed as events that
 * subscribe straight to the buttons. Close handlers are also attached to a private back-navigation
 * event, so the device back action and the close button lead to the same handlers. All node fields
 * are null until InitializeComponents runs, so subscriptions and state calls depend on it having
 * run first.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Snaps.Models;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Fsm;
using Monosyne.Components;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.Snaps.ReCompletePopup
{
    [SceneResource(SceneObjectPath)]
    public class SnapsReCompletePopupUiControl : PopupV3Layout<SnapsPopUpScreenResult>
    {
        public static class States
        {
            public const string Hide = "hide";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Up = "up";
            public const string Dismis = "dismis";
        }

        /// <summary>
        /// Scene file loaded for this popup through the SceneResource attribute.
        /// </summary>
        const string SceneObjectPath = "Snaps/ReComplete/scene.object";

        protected ControlNode _reCompleteStates;
        protected RenderStatesNode _popupBackgroundHolder;
        protected RenderStatesNode _popupTitleBackgroundHolder;
        protected RenderStatesNode _popupTitleTextHolder;
        protected MultilineBitmapTextNode _textBubble2;
        protected MultilineBitmapTextNode _textBubble1;
        protected ButtonNode _enterBtn;
        protected ButtonNode _closeBtn;
        protected BitmapTextNode _textCTA;

        public RenderStatesNode BackgroundHolder => _popupBackgroundHolder;
        public RenderStatesNode PopupTitleBackgroundHolder => _popupTitleBackgroundHolder;
        public RenderStatesNode TitleTextHolder => _popupTitleTextHolder;
        public MultilineBitmapTextNode TextBubble1 => _textBubble1;
        public MultilineBitmapTextNode TextBubble2 => _textBubble2;
        public BitmapTextNode TextCta => _textCTA;

        /// <summary>
        /// Handlers are added to the button itself; the accessor dereferences _enterBtn, so
        /// subscribing before InitializeComponents fails.
        /// </summary>
        public event Action EnterButtonClicked
        {
            add { _enterBtn.Clicked += value;  }
            remove { _enterBtn.Clicked -= value; }
        }

        /// <summary>
        /// Each handler is attached twice, to the close button and to NavigatedBack, and removal
        /// detaches both, so OnNavigateBack triggers exactly the handlers given here.
        /// </summary>
        public event Action CloseButtonClicked
        {
            add { _closeBtn.Clicked += value; NavigatedBack += value; }
            remove { _closeBtn.Clicked -= value; NavigatedBack -= value; }
        }

        private event Action NavigatedBack;

        public SnapsReCompletePopupUiControl(ContainerNode node)
            : base(node) { }

        /// <summary>
        /// Only sends the intro event; showing the popup itself is left to the base layout.
        /// </summary>
        public void OpenReCompletePopup()
        {
            ReCompleteStates_Intro();
        }
        
        /// <summary>
        /// Unlike the synchronous SendEvent helpers below, this posts the outro event and returns
        /// the task, so the caller can await it and cancel through the token.
        /// </summary>
        public Task CloseReCompletPopupWithOutroAsync(CancellationToken token)
        {
            return _reCompleteStates.PostStateMachineEventAsync(States.Outro, token);
        }

        /// <summary>
        /// Raises the close handlers and returns true whether or not any handler is attached.
        /// </summary>
        public override bool OnNavigateBack()
        {
            NavigatedBack?.Invoke();
            return true;
        }

        public void ReCompleteStates_Hide()
        {
            _reCompleteStates.StateMachine.SendEvent(States.Hide);
        }

        public void ReCompleteStates_Intro()
        {
            _reCompleteStates.StateMachine.SendEvent(States.Intro);
        }

        public void ReCompleteStates_Static()
        {
            _reCompleteStates.StateMachine.SendEvent(States.Static);
        }

        public void ReCompleteStates_Outro()
        {
            _reCompleteStates.StateMachine.SendEvent(States.Outro);
        }

        public void EnterBtn_Up()
        {
            _enterBtn.StateMachine.SendEvent(States.Up);
        }

        public void EnterBtn_Dismis()
        {
            _enterBtn.StateMachine.SendEvent(States.Dismis);
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Every node except the call-to-action text is found under reCompleteStates; TextCTA is
        /// looked up inside the enter button. The base initialisation runs only after all fields
        /// are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _reCompleteStates = _sceneObject.FindById<ControlNode>("reCompleteStates");
            _popupBackgroundHolder = _reCompleteStates.FindById<RenderStatesNode>("popupBackgroundHolder");
            _popupTitleBackgroundHolder = _reCompleteStates.FindById<RenderStatesNode>("popupTitleBackgroundHolder");
            _popupTitleTextHolder = _reCompleteStates.FindById<RenderStatesNode>("popupTitleTextHolder");
            _textBubble2 = _reCompleteStates.FindById<MultilineBitmapTextNode>("TextBubble2");
            _textBubble1 = _reCompleteStates.FindById<MultilineBitmapTextNode>("TextBubble1");
            _enterBtn = _reCompleteStates.FindById<ButtonNode>("enterBtn");
            _closeBtn = _reCompleteStates.FindById<ButtonNode>("closeBtn");
            _textCTA = _enterBtn.FindById<BitmapTextNode>("TextCTA");

            base.InitializeComponents();
        }
    }
}
