/*
 * Wraps the grand-reward popup scene. It finds its nodes once and exposes holders where callers
 * place the background, the claim-button art and the reward items. It plays the popup by sending
 * string events to the popup and claim-button state machines. InitializeComponents has to run
 * first, since every other member reads the fields it fills. A click on the claim button reaches
 * subscribers of GrandRewardClaimButtonClicked.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Pet.PetPrizeNook {
    [SceneResource("PetPrizeNook/PopupGrandRewardPopup/scene.object")]
    public class PetPrizeNookGrandRewardPopupUiControl : PetPrizeNookPopupUiControlBase {

        /// <summary>
        /// These strings must match the events defined in the scene's state machines. Up is sent to
        /// the claim button and the rest to the popup.
        /// </summary>
        public static class States {
            #region States type

            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Up = "up";

            #endregion
        }

        protected ControlNode _grandRewardPopup;
        protected ControlNode _coinsAnimationHolder;
        protected ContainerNode _grandRewardBgHolder;
        protected ButtonNode _claimButton;
        /// <summary>
        /// A linear layout group, so rewards added through BigPrizeRewardHolder are arranged by the
        /// layout rather than placed by this class.
        /// </summary>
        protected LinearLayoutGroupNode _grandRewardPlaceholder;
        protected ContainerNode _claimBtnRHolder;
        protected ContainerNode _claimBtnHHolder;
        protected ContainerNode _claimBtnPHolder;

        public PetPrizeNookGrandRewardPopupUiControl(ContainerNode node) : base(node) { }

        public override ControlNode CoinsAnimationHolder {
            get { return _coinsAnimationHolder; }
        }

        public LinearLayoutGroupNode BigPrizeRewardHolder {
            get { return _grandRewardPlaceholder; }
        }

        public ContainerNode GrandRewardBackgroundHolder {
            get { return _grandRewardBgHolder; }
        }

        public ContainerNode GrandRewardClaimedButtonRegularHolder {
            get { return _claimBtnRHolder; }
        }
        public ContainerNode GrandRewardClaimedButtonHoverHolder {
            get { return _claimBtnHHolder; }
        }  
        public ContainerNode GrandRewardClaimedButtonPressedHolder {
            get { return _claimBtnPHolder; }
        }

        /// <summary>
        /// Same as GrandRewardPopup_Intro; no other state is sent first.
        /// </summary>
        public void ShowPopup() {
            GrandRewardPopup_Intro();
        }

        /// <summary>
        /// Passes subscriptions straight to the claim button, so use it only after
        /// InitializeComponents has set _claimButton.
        /// </summary>
        public event Action GrandRewardClaimButtonClicked {
            add { _claimButton.Clicked += value; }
            remove { _claimButton.Clicked -= value; }
        }

        public void GrandRewardPopup_Empty() {
            _grandRewardPopup.StateMachine.SendEvent(States.Empty);
        }

        public void GrandRewardPopup_Intro() {
            _grandRewardPopup.StateMachine.SendEvent(States.Intro);
        }

        public void GrandRewardPopup_Static() {
            _grandRewardPopup.StateMachine.SendEvent(States.Static);
        }

        public void GrandRewardPopup_Outro() {
            _grandRewardPopup.StateMachine.SendEvent(States.Outro);
        }

        public void ClaimButton_Up() {
            _claimButton.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// The popup node is found first because the background, claim button and reward
        /// placeholder are searched beneath it. The three claim-art holders are searched inside the
        /// claim button. Base initialization runs after all fields are set.
        /// </summary>
        protected override void InitializeComponents() {
            _grandRewardPopup = _sceneObject.FindById<ControlNode>("grandRewardPopup");
            _coinsAnimationHolder = _sceneObject.FindById<ControlNode>("coinsAnimationHolder");
            _grandRewardBgHolder = _grandRewardPopup.FindById<ContainerNode>("grandRewardBgHolder");
            _claimButton = _grandRewardPopup.FindById<ButtonNode>("claimButton");
            _grandRewardPlaceholder = _grandRewardPopup.FindById<LinearLayoutGroupNode>("grandRewardPlaceholder");
            _claimBtnRHolder = _claimButton.FindById<ContainerNode>("claimBtnRHolder");
            _claimBtnHHolder = _claimButton.FindById<ContainerNode>("claimBtnHHolder");
            _claimBtnPHolder = _claimButton.FindById<ContainerNode>("claimBtnPHolder");
            base.InitializeComponents();
        }
    }
}
