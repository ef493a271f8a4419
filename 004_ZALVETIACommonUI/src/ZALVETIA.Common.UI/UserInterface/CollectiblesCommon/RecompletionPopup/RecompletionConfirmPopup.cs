/*
 * Builds the recompletion confirmation tooltip on its scene object and wires it into the shared
 * base popup. InitializeComponents resolves the background, chest holder, amount texts and the two
 * buttons. OnInitialize then passes those nodes to the base class, whose SetRewardAsync fills
 * them. Clicks on the close and claim buttons are re-raised as this popup's CloseClicked and
 * ClaimClicked events. ClaimBtn_Up and CloseBtn_Up send "up" to the matching button state
 * machines.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.Factory;
using ZALVETIA.Common.UserInterface.Popups.Buy.Coins;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.RecompletionPopup
{
    [DynamicSceneResource("{BuildingThePantheon}/RecompletionPopup/tooltipPopup.object")]
    public class RecompletionConfirmPopup : RecompletionConfirmPopupBase
    {
        /// <summary>
        /// Raised from the button handlers added in OnInitialize, not by the base class.
        /// </summary>
        public override event Action CloseClicked;
        public override event Action ClaimClicked;

        public static class States
        {
            public const string Up = "up";
        }

        protected ContainerNode _tooltipBg;
        protected ButtonNode _claimBtn;
        protected ContainerNode _chestHolder;
        protected BoundsLayoutElementNode _txtAmount;
        protected ButtonNode _closeBtn;

        protected ColorCorrectionNode _tooltipClaimBtn;
        protected BitmapTextNode _starsAmount;
        protected BitmapTextNode _powerAmount;
        protected ColorCorrectionNode _tooltipCloseBtn;

        public RecompletionConfirmPopup(
            ContainerNode node,
            IBenefitIconsUiControlFactory benefitIconsUiControlFactory)
            : base(node, benefitIconsUiControlFactory)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // These assignments use fields set in InitializeComponents, so that step must already
            // have run; without them the base class's SetRewardAsync would dereference null
            // holders.
            ChestHolder = _chestHolder;
            PowerAmount = _powerAmount;
            StarsAmount = _starsAmount;
            BackgroundPlaceHolder = _tooltipBg;
            ClaimBtnPlaceHolder = _tooltipClaimBtn;
            CloseBtnPlaceHolder = _tooltipCloseBtn;

            // The null-conditional invoke means a click with no subscriber is ignored rather than
            // throwing.
            _closeBtn.Clicked += () => { CloseClicked?.Invoke(); };
            _claimBtn.Clicked += () => { ClaimClicked?.Invoke(); };
        }

        public void ClaimBtn_Up()
        {
            _claimBtn.StateMachine.SendEvent("up");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            _tooltipBg = _sceneObject.FindById<ContainerNode>("tooltipBg");
            _claimBtn = _sceneObject.FindById<ButtonNode>("claimBtn");
            _chestHolder = _sceneObject.FindById<ContainerNode>("chestHolder");
            _txtAmount = _sceneObject.FindById<BoundsLayoutElementNode>("txtAmount");
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");

            // The claim and close button images are looked up inside their buttons, so the buttons
            // must be resolved first.
            _tooltipClaimBtn = _claimBtn.FindById<ColorCorrectionNode>("tooltipClaimBtn");
            // Both amount texts are found under txtAmount, which depends on the txtAmount lookup
            // having run earlier.
            _starsAmount = _txtAmount.FindById<BitmapTextNode>("starsAmount");
            _powerAmount = _txtAmount.FindById<BitmapTextNode>("powerAmount");
            _tooltipCloseBtn = _closeBtn.FindById<ColorCorrectionNode>("tooltipCloseBtn");

            base.InitializeComponents();
        }
    }
}
