/*
 * Controls a pet prize nook popup with a countdown, a call-to-action button, a close button and a
 * pet area. ShowPopup sends Intro to the popup's animation state machine. SetTimer writes hours,
 * minutes and seconds into the timer text. HideOpeningPopup posts Outro asynchronously so the
 * caller can await the close. Clicks are exposed as events that forward to the two buttons, and
 * holder properties hand callers the containers for background, pet and button faces.
 */
using System;
using System.Threading.Tasks;
using Slots.Common.Scene.Resources;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using ZALVETIA.Common.UI.UserInterface.Popups;
using System.Threading;

namespace ZALVETIA.Common.UI.UserInterface.Pet.PetPrizeNook
{
    [SceneResource("PetPrizeNook/PopupOpenedPopup/scene.object")]
    public class PetPrizeNookOpenedPopupUiControl : PetPrizeNookPopupUiControlBase
    {
        /// <summary>
        /// Event names sent to the node state machines. Up goes to both buttons, and Empty, Corgi
        /// and NewPet go to the pet node.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Up = "up";
            public const string Corgi = "corgi";
            public const string NewPet = "newPet";
        }

        protected ControlNode _openedPopupAnimStates;
        protected ControlNode _coinsAnimationHolder;
        protected ContainerNode _openingBgHolder;
        protected ButtonNode _ctaButton;
        protected ContainerNode _timer;
        protected ControlNode _petStates;
        protected ButtonNode _closeButton;
        protected ContainerNode _jumpInBtnRHolder;
        protected ContainerNode _jumpInBtnHHolder;
        protected ContainerNode _jumpInBtnPHolder;
        protected BitmapTextNode _hours;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _seconds;
        protected ContainerNode _petHolder;
        protected ContainerNode _closeBtnRHolder;
        protected ContainerNode _closeBtnHHolder;
        protected ContainerNode _closeBtnPHolder;

        public PetPrizeNookOpenedPopupUiControl(ContainerNode node) : base(node) { }

        /// <summary>
        /// Overrides the base holder with the node found at the scene root, outside the animated
        /// popup node.
        /// </summary>
        public override ControlNode CoinsAnimationHolder => _coinsAnimationHolder;

        public ContainerNode OpeningBackgroundHolder => _openingBgHolder;

        public ContainerNode OpenedPopupPetHolder => _petHolder;

        public ContainerNode JumpInButtonRegularHolder => _jumpInBtnRHolder;

        public ContainerNode JumpInButtonHoverHolder => _jumpInBtnHHolder;

        public ContainerNode JumpInButtonPressedHolder => _jumpInBtnPHolder;

        public ContainerNode OpenPopupCloseButtonRegularHolder => _closeBtnRHolder;

        public ContainerNode OpenPopupCloseButtonHoverHolder => _closeBtnHHolder;

        public ContainerNode OpenPopupCloseButtonPressedHolder => _closeBtnPHolder;

        public void ShowPopup()
        {
            OpenedPopupAnimStates_Intro();
        }

        public void OpenedShowArtifactoryPet()
        {
            PetStates_NewPet();
        }

        /// <summary>
        /// Both events forward to the buttons' Clicked and keep no handler list here, so the button
        /// fields must already be found.
        /// </summary>
        public event Action CloseOpeningPopupButtonClicked
        {
            add => _closeButton.Clicked +=  value;
            remove => _closeButton.Clicked -= value;
        }

        public event Action OpenCorgiCave
        {
            add => _ctaButton.Clicked += value;
            remove => _ctaButton.Clicked -= value;
        }

        /// <summary>
        /// The void state methods call SendEvent, but this one uses PostStateMachineEventAsync and
        /// returns its Task. Callers can therefore await the Outro and cancel it through the token.
        /// </summary>
        public Task HideOpeningPopup(CancellationToken cancellationToken)
        {
            return _openedPopupAnimStates.PostStateMachineEventAsync(States.Outro, cancellationToken);
        }

        /// <summary>
        /// TotalHours is truncated so whole days fold into hours. Seconds is the whole-second
        /// component, so 2 h 3 min 4.9 s gives "02", "03" and "04".
        /// </summary>
        public void SetTimer(TimeSpan span)
        {
            _hours.TextRenderer.Text = ((int)span.TotalHours).ToString("D2");
            _minutes.TextRenderer.Text = span.Minutes.ToString("D2");
            _seconds.TextRenderer.Text = span.Seconds.ToString("D2");
        }

        public void OpenedPopupAnimStates_Empty()
        {
            _openedPopupAnimStates.StateMachine.SendEvent(States.Empty);
        }

        public void OpenedPopupAnimStates_Intro()
        {
            _openedPopupAnimStates.StateMachine.SendEvent(States.Intro);
        }

        public void OpenedPopupAnimStates_Static()
        {
            _openedPopupAnimStates.StateMachine.SendEvent(States.Static);
        }

        public void OpenedPopupAnimStates_Outro()
        {
            _openedPopupAnimStates.StateMachine.SendEvent(States.Outro);
        }

        public void CtaButton_Up()
        {
            _ctaButton.StateMachine.SendEvent(States.Up);
        }

        public void PetStates_Empty()
        {
            _petStates.StateMachine.SendEvent(States.Empty);
        }

        public void PetStates_Corgi()
        {
            _petStates.StateMachine.SendEvent(States.Corgi);
        }

        public void PetStates_NewPet()
        {
            _petStates.StateMachine.SendEvent(States.NewPet);
        }

        public void CloseButton_Up()
        {
            _closeButton.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// timer is a plain container used only as the search root for the three text nodes. The
        /// jump-in face holders are searched under ctaButton. Parents are resolved before children,
        /// and the base call comes last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _openedPopupAnimStates = _sceneObject.FindById<ControlNode>("openedPopupAnimStates");
            _coinsAnimationHolder = _sceneObject.FindById<ControlNode>("coinsAnimationHolder");
            _openingBgHolder = _openedPopupAnimStates.FindById<ContainerNode>("openingBgHolder");
            _ctaButton = _openedPopupAnimStates.FindById<ButtonNode>("ctaButton");
            _timer = _openedPopupAnimStates.FindById<ContainerNode>("timer");
            _petStates = _openedPopupAnimStates.FindById<ControlNode>("petStates");
            _closeButton = _openedPopupAnimStates.FindById<ButtonNode>("closeButton");
            _jumpInBtnRHolder = _ctaButton.FindById<ContainerNode>("jumpInBtnRHolder");
            _jumpInBtnHHolder = _ctaButton.FindById<ContainerNode>("jumpInBtnHHolder");
            _jumpInBtnPHolder = _ctaButton.FindById<ContainerNode>("jumpInBtnPHolder");
            _hours = _timer.FindById<BitmapTextNode>("hours");
            _minutes = _timer.FindById<BitmapTextNode>("minutes");
            _seconds = _timer.FindById<BitmapTextNode>("seconds");
            _petHolder = _petStates.FindById<ContainerNode>("petHolder");
            _closeBtnRHolder = _closeButton.FindById<ContainerNode>("closeBtnRHolder");
            _closeBtnHHolder = _closeButton.FindById<ContainerNode>("closeBtnHHolder");
            _closeBtnPHolder = _closeButton.FindById<ContainerNode>("closeBtnPHolder");
            base.InitializeComponents();
        }
    }
}
