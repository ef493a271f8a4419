/*
 * Drives the pet prize nook popup that tells the player their ball balance falls short of a
 * reward's price. It has two entry points. One writes only the price per box; the other writes the
 * current balance over the price plus the amount still needed. Each entry point picks the matching
 * text-line state, then sends Intro to the popup's animation state machine. Close and treats
 * clicks are exposed as events, and properties expose the background, button-face and pet holders
 * so callers can place their own content. Every node comes from InitializeComponents, which must
 * run before any other member is used.
 */
using System;
using Slots.Common.Scene.Resources;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;

namespace ZALVETIA.Common.UI.UserInterface.Pet.PetPrizeNook
{
    [SceneResource("PetPrizeNook/PopupNoBallsPopup/scene.object")]
    public class PetPrizeNookNoBallsPopupUiControl : PetPrizeNookPopupUiControlBase
    {
        /// <summary>
        /// Event names for the node state machines. Empty, Intro, Static and Outro go to the popup
        /// animation; NoBalls and LessBalls go to the text line. Up goes to both buttons, and
        /// Empty, Corgi and NewPet go to the pet node.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string NoBalls = "noBalls";
            public const string LessBalls = "lessBalls";
            public const string Up = "up";
            public const string Corgi = "corgi";
            public const string NewPet = "newPet";
        }

        protected ControlNode _noBallsPopupAnimStates;
        protected ControlNode _coinsAnimationHolder;
        protected ContainerNode _noBallsBgHolder;
        protected ControlNode _lineTxtStates;
        protected ButtonNode _treatsButton;
        protected ControlNode _petStates;
        protected ButtonNode _closeButton;
        protected MultilineBitmapTextNode _ballsPerBox;
        protected MultilineBitmapTextNode _valueBalls;
        protected MultilineBitmapTextNode _moreBalls;
        protected ContainerNode _treatsBtnRHolder;
        protected ContainerNode _treatsBtnHHolder;
        protected ContainerNode _treatsBtnPHolder;
        protected ContainerNode _petHolder;
        protected ContainerNode _closeBtnRHolder;
        protected ContainerNode _closeBtnHHolder;
        protected ContainerNode _closeBtnPHolder;

        public PetPrizeNookNoBallsPopupUiControl(ContainerNode node) : base(node) { }

        /// <summary>
        /// Overrides the base class's holder with the node found at the scene root, not under the
        /// animated popup node.
        /// </summary>
        public override ControlNode CoinsAnimationHolder => _coinsAnimationHolder;

        public ContainerNode NoBallsBackgroundHolder => _noBallsBgHolder;

        public ContainerNode NoBallsCloseButtonRegularHolder => _closeBtnRHolder;

        public ContainerNode NoBallsCloseButtonHoverHolder => _closeBtnHHolder;

        public ContainerNode NoBallsCloseButtonPressedHolder => _closeBtnPHolder;

        public ContainerNode NoBallsTreatsHoverHolder => _treatsBtnHHolder;

        public ContainerNode NoBallsTreatsPressedHolder => _treatsBtnPHolder;

        public ContainerNode NoBallsTreatsRegularHolder => _treatsBtnRHolder;

        public ContainerNode NoBallsPopupPetHolder => _petHolder;

        /// <summary>
        /// Both events forward add and remove to the buttons' Clicked, so subscribing before
        /// InitializeComponents throws on a null field.
        /// </summary>
        public event Action CloseBalanceTooLowClicked
        {
            add => _closeButton.Clicked += value;
            remove => _closeButton.Clicked -= value;
        }

        public event Action GetMoreTreatsButtonClicked
        {
            add => _treatsButton.Clicked += value;
            remove => _treatsButton.Clicked -= value;
        }

        /// <summary>
        /// Writes only ballsPerBox; a price of 250 shows "250". valueBalls and moreBalls are left
        /// as they were. The NoBalls text state is chosen before Intro is sent.
        /// </summary>
        public void ShowZeroBallsPopup(long rewardPrice)
        {
            _ballsPerBox.TextRenderer.Text = $"{rewardPrice}";

            LineTxtStates_NoBalls();
            NoBallsPopup();
        }

        /// <summary>
        /// Has the same effect as PetStates_NewPet, which drives the node that contains petHolder.
        /// </summary>
        public void NoBallsShowArtifactoryPet()
        {
            PetStates_NewPet();
        }

        /// <summary>
        /// neededBalance is shown exactly as passed and is not computed here. A current balance of
        /// 3, a price of 10 and a needed value of 7 give "3/10 BALLS" and "7". The LessBalls text
        /// state is set before Intro.
        /// </summary>
        public void ShowLessBallsPopup(long neededBalance, long currentBalance, long rewardPrice)
        {
            _valueBalls.TextRenderer.Text =  $"{currentBalance}/{rewardPrice} BALLS";
            _moreBalls.TextRenderer.Text = $"{neededBalance}";

            LineTxtStates_LessBalls();
            NoBallsPopup();
        }

        /// <summary>
        /// Shared tail of both Show methods. It only sends Intro, leaving Static and Outro to
        /// callers.
        /// </summary>
        private void NoBallsPopup()
        {
            NoBallsPopupAnimStates_Intro();
        }

        public void NoBallsPopupAnimStates_Empty()
        {
            _noBallsPopupAnimStates.StateMachine.SendEvent(States.Empty);
        }

        public void NoBallsPopupAnimStates_Intro()
        {
            _noBallsPopupAnimStates.StateMachine.SendEvent(States.Intro);
        }

        public void NoBallsPopupAnimStates_Static()
        {
            _noBallsPopupAnimStates.StateMachine.SendEvent(States.Static);
        }

        public void NoBallsPopupAnimStates_Outro()
        {
            _noBallsPopupAnimStates.StateMachine.SendEvent(States.Outro);
        }

        public void LineTxtStates_NoBalls()
        {
            _lineTxtStates.StateMachine.SendEvent(States.NoBalls);
        }

        public void LineTxtStates_LessBalls()
        {
            _lineTxtStates.StateMachine.SendEvent(States.LessBalls);
        }

        public void TreatsButton_Up()
        {
            _treatsButton.StateMachine.SendEvent(States.Up);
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
        /// Root nodes are found first because everything else is searched beneath them. Text nodes
        /// sit under lineTxtStates, face holders under their buttons, and petHolder under
        /// petStates. The base call comes last, after all fields are assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _noBallsPopupAnimStates = _sceneObject.FindById<ControlNode>("noBallsPopupAnimStates");
            _coinsAnimationHolder = _sceneObject.FindById<ControlNode>("coinsAnimationHolder");
            _noBallsBgHolder = _noBallsPopupAnimStates.FindById<ContainerNode>("noBallsBgHolder");
            _lineTxtStates = _noBallsPopupAnimStates.FindById<ControlNode>("lineTxtStates");
            _treatsButton = _noBallsPopupAnimStates.FindById<ButtonNode>("treatsButton");
            _petStates = _noBallsPopupAnimStates.FindById<ControlNode>("petStates");
            _closeButton = _noBallsPopupAnimStates.FindById<ButtonNode>("closeButton");
            _ballsPerBox = _lineTxtStates.FindById<MultilineBitmapTextNode>("ballsPerBox");
            _valueBalls = _lineTxtStates.FindById<MultilineBitmapTextNode>("valueBalls");
            _moreBalls = _lineTxtStates.FindById<MultilineBitmapTextNode>("moreBalls");
            _treatsBtnRHolder = _treatsButton.FindById<ContainerNode>("treatsBtnRHolder");
            _treatsBtnHHolder = _treatsButton.FindById<ContainerNode>("treatsBtnHHolder");
            _treatsBtnPHolder = _treatsButton.FindById<ContainerNode>("treatsBtnPHolder");
            _petHolder = _petStates.FindById<ContainerNode>("petHolder");
            _closeBtnRHolder = _closeButton.FindById<ContainerNode>("closeBtnRHolder");
            _closeBtnHHolder = _closeButton.FindById<ContainerNode>("closeBtnHHolder");
            _closeBtnPHolder = _closeButton.FindById<ContainerNode>("closeBtnPHolder");
            base.InitializeComponents();
        }
    }
}
