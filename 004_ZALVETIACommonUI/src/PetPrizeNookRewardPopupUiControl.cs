/*
 * Controls the pet prize nook reward popup. ShowPopup sends Intro to the rewardPopup node's state
 * machine, and ClaimButtonClicked forwards to the claim button. Properties expose the layout group
 * for reward items plus the background and claim-button face holders. All fields are filled by
 * InitializeComponents, which must run before any member is used.
 */
using System;
using Slots.Common.Scene.Resources;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Layout;
using Monosyne.Ext;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.Pet.PetPrizeNook
{
    [SceneResource("PetPrizeNook/PopupRewardPopup/scene.object")]
    public class PetPrizeNookRewardPopupUiControl : PetPrizeNookPopupUiControlBase
    {
        /// <summary>
        /// Empty, Intro, Static and Outro go to rewardPopup; Up goes to the claim button.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Up = "up";
        }

        protected ControlNode _rewardPopup;
        protected ControlNode _coinsAnimationHolder;
        protected ContainerNode _rewardBgHolder;
        protected ButtonNode _claimButton;
        protected LinearLayoutGroupNode _rewardPlaceholder;
        protected ContainerNode _claimBtnRHolder;
        protected ContainerNode _claimBtnHHolder;
        protected ContainerNode _claimBtnPHolder;

        public PetPrizeNookRewardPopupUiControl(ContainerNode node) : base(node) { }

        /// <summary>
        /// Returns the node found at the scene root rather than one under rewardPopup.
        /// </summary>
        public override ControlNode CoinsAnimationHolder => _coinsAnimationHolder;

        /// <summary>
        /// Typed as a LinearLayoutGroupNode, unlike the other holders, which are plain containers.
        /// </summary>
        public LinearLayoutGroupNode RewardHolder => _rewardPlaceholder;

        public ContainerNode RewardBackgroundHolder => _rewardBgHolder;

        public ContainerNode RewardClaimedButtonRegularHolder => _claimBtnRHolder;

        public ContainerNode RewardClaimedButtonHoverHolder => _claimBtnHHolder;

        public ContainerNode RewardClaimedButtonPressedHolder => _claimBtnPHolder;

        public void ShowPopup()
        {
            RewardPopup_Intro();
        }

        /// <summary>
        /// Forwards to the claim button's Clicked, so the button field must already be set when a
        /// handler is added.
        /// </summary>
        public event Action ClaimButtonClicked
        {
            add => _claimButton.Clicked += value;
            remove => _claimButton.Clicked -= value;
        }

        public void RewardPopup_Empty()
        {
            _rewardPopup.StateMachine.SendEvent(States.Empty);
        }

        public void RewardPopup_Intro()
        {
            _rewardPopup.StateMachine.SendEvent(States.Intro);
        }

        public void RewardPopup_Static()
        {
            _rewardPopup.StateMachine.SendEvent(States.Static);
        }

        public void RewardPopup_Outro()
        {
            _rewardPopup.StateMachine.SendEvent(States.Outro);
        }

        public void ClaimButton_Up()
        {
            _claimButton.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// The holders and the layout group are searched under rewardPopup or claimButton, so those
        /// two are resolved first. The base call follows all assignments.
        /// </summary>
        protected override void InitializeComponents()
        {
            _rewardPopup = _sceneObject.FindById<ControlNode>("rewardPopup");
            _coinsAnimationHolder = _sceneObject.FindById<ControlNode>("coinsAnimationHolder");
            _rewardBgHolder = _rewardPopup.FindById<ContainerNode>("rewardBgHolder");
            _claimButton = _rewardPopup.FindById<ButtonNode>("claimButton");
            _rewardPlaceholder = _rewardPopup.FindById<LinearLayoutGroupNode>("rewardPlaceholder");
            _claimBtnRHolder = _claimButton.FindById<ContainerNode>("claimBtnRHolder");
            _claimBtnHHolder = _claimButton.FindById<ContainerNode>("claimBtnHHolder");
            _claimBtnPHolder = _claimButton.FindById<ContainerNode>("claimBtnPHolder");
            base.InitializeComponents();
        }
    }
}
