/*
 * Wraps the final prize-nook popup scene. It finds its named nodes once, then drives the popup
 * only by sending event strings to three scene state machines: the popup animation, the pet
 * display and the close button. InitializeComponents must run before any other member, because
 * every accessor, event and state method uses a field it sets. Callers put their own content into
 * the exposed holder nodes and react to the close button through CloseButtonBigPrizeClicked.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Pet.PetPrizeNook {
    [SceneResource("PetPrizeNook/PopupFinalPopup/scene.object")]
    public class PetPrizeNookFinalPopupUiControl : PetPrizeNookPopupUiControlBase {

        /// <summary>
        /// Event names sent to the state machines. Each string has to match an event defined in the
        /// scene resource, and Empty is used by both the popup and the pet machines.
        /// </summary>
        public static class States {
            #region States type

            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Corgi = "corgi";
            public const string NewPet = "newPet";
            public const string Up = "up";

            #endregion
        }

        /// <summary>
        /// Root of the popup animation. The background, lucky, pet and close-button nodes are all
        /// looked up beneath it.
        /// </summary>
        protected ControlNode _finalPopupAnimStates;
        protected ControlNode _coinsAnimationHolder;
        protected ContainerNode _finalBgHolder;
        protected ContainerNode _luckyHolder;
        /// <summary>
        /// Its own state machine chooses which pet is shown, apart from the popup's intro, static
        /// and outro states.
        /// </summary>
        protected ControlNode _petStates;
        protected ButtonNode _closeButton;
        protected ContainerNode _petHolder;
        protected ContainerNode _closeBtnRHolder;
        protected ContainerNode _closeBtnHHolder;
        protected ContainerNode _closeBtnPHolder;

        public PetPrizeNookFinalPopupUiControl(ContainerNode node) : base(node) { }

        public override ControlNode CoinsAnimationHolder {
            get { return _coinsAnimationHolder; }
        }

        public ContainerNode FinalPopupBackgroundHolder {
            get { return _finalBgHolder; }
        }

        public ContainerNode FinalPopupCloseButtonRegularHolder {
            get { return _closeBtnRHolder; }
        }
        public ContainerNode FinalPopupCloseButtonHoverHolder {
            get { return _closeBtnHHolder; }
        }
        public ContainerNode FinalPopupCloseButtonPressedHolder {
            get { return _closeBtnPHolder; }
        }

        public ContainerNode LuckyHolder {
            get { return _luckyHolder; }
        }

        public ContainerNode PetHolder {
            get { return _petHolder; }
        }

        /// <summary>
        /// Handlers are stored on the button's Clicked event rather than on this control.
        /// Subscribing before InitializeComponents fails on a null button, and removing a handler
        /// detaches it from the button directly.
        /// </summary>
        public event Action CloseButtonBigPrizeClicked {
            add { _closeButton.Clicked += value; }
            remove { _closeButton.Clicked -= value; }
        }

        /// <summary>
        /// Only switches the pet machine to the new-pet state. It does not start the popup intro,
        /// so ShowPopup is still needed to show it.
        /// </summary>
        public void ShowArtifactoryPet() {
            PetStates_NewPet();
        }

        public void ShowPopup() {
            FinalPopupAnimStates_Intro();
        }

        public void FinalPopupAnimStates_Empty() {
            _finalPopupAnimStates.StateMachine.SendEvent(States.Empty);
        }

        public void FinalPopupAnimStates_Intro() {
            _finalPopupAnimStates.StateMachine.SendEvent(States.Intro);
        }

        public void FinalPopupAnimStates_Static() {
            _finalPopupAnimStates.StateMachine.SendEvent(States.Static);
        }

        public void FinalPopupAnimStates_Outro() {
            _finalPopupAnimStates.StateMachine.SendEvent(States.Outro);
        }

        public void PetStates_Empty() {
            _petStates.StateMachine.SendEvent(States.Empty);
        }

        public void PetStates_Corgi() {
            _petStates.StateMachine.SendEvent(States.Corgi);
        }

        public void PetStates_NewPet() {
            _petStates.StateMachine.SendEvent(States.NewPet);
        }

        public void CloseButton_Up() {
            _closeButton.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Order matters here: each FindById searches under a node found on an earlier line, so
        /// parents such as finalPopupAnimStates, petStates and closeButton must be found before
        /// their children. The base call comes last, so anything the base reads through the
        /// CoinsAnimationHolder override is already set.
        /// </summary>
        protected override void InitializeComponents() {
            _finalPopupAnimStates = _sceneObject.FindById<ControlNode>("finalPopupAnimStates");
            _coinsAnimationHolder = _sceneObject.FindById<ControlNode>("coinsAnimationHolder");
            _finalBgHolder = _finalPopupAnimStates.FindById<ContainerNode>("finalBgHolder");
            _luckyHolder = _finalPopupAnimStates.FindById<ContainerNode>("luckyHolder");
            _petStates = _finalPopupAnimStates.FindById<ControlNode>("petStates");
            _closeButton = _finalPopupAnimStates.FindById<ButtonNode>("closeButton");
            _petHolder = _petStates.FindById<ContainerNode>("petHolder");
            _closeBtnRHolder = _closeButton.FindById<ContainerNode>("closeBtnRHolder");
            _closeBtnHHolder = _closeButton.FindById<ContainerNode>("closeBtnHHolder");
            _closeBtnPHolder = _closeButton.FindById<ContainerNode>("closeBtnPHolder");
            base.InitializeComponents();
        }
    }
}
