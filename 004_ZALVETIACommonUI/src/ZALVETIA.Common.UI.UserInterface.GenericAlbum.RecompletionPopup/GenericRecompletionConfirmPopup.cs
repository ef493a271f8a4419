/*
 * Recompletion confirm popup that finds its nodes and then, in OnInitialize, hands them to the
 * base class: the chest holder, the stars and power amount texts, and the background and button
 * placeholders. Clicks on the close and claim buttons are raised again as CloseClicked and
 * ClaimClicked.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.Factory;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.RecompletionPopup;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.RecompletionPopup
{
    [DynamicSceneResource("{GenericAlbum}/RecompletionPopup/tooltipPopup.object")]
    public class GenericRecompletionConfirmPopup : RecompletionConfirmPopupBase
    {
        protected ContainerNode _tooltipBg = null!; /* generated */
        protected ButtonNode _claimBtn = null!; /* generated */
        protected ContainerNode _chestHolder = null!; /* generated */
        protected BoundsLayoutElementNode _txtAmount = null!; /* generated */
        protected ButtonNode _closeBtn = null!; /* generated */
        protected ColorCorrectionNode _tooltipClaimBtn = null!; /* generated */
        protected BitmapTextNode _starsAmount = null!; /* generated */
        protected BitmapTextNode _powerAmount = null!; /* generated */
        protected ColorCorrectionNode _tooltipCloseBtn = null!; /* generated */

        /// <summary>
        /// Both events are raised by the button Clicked handlers attached in OnInitialize, and a
        /// click with no subscriber does nothing.
        /// </summary>
        public override event Action CloseClicked;
        public override event Action ClaimClicked;

        public GenericRecompletionConfirmPopup(ContainerNode node, IBenefitIconsUiControlFactory benefitIconsUiControlFactory)
            : base(node, benefitIconsUiControlFactory)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // These assignments need InitializeComponents to have filled the fields first, or the
            // base class receives null nodes.
            ChestHolder = _chestHolder;
            PowerAmount = _powerAmount;
            StarsAmount = _starsAmount;
            BackgroundPlaceHolder = _tooltipBg;
            // The button placeholders are the colour correction nodes inside each button, not the
            // buttons themselves.
            ClaimBtnPlaceHolder = _tooltipClaimBtn;
            CloseBtnPlaceHolder = _tooltipCloseBtn;
            _closeBtn.Clicked += () => CloseClicked?.Invoke();
            _claimBtn.Clicked += () => ClaimClicked?.Invoke();
        }

        public  void ClaimBtn_Up()
        {
            _claimBtn.StateMachine.SendEvent(States.Up);
        }
        
        public  void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }
        /// <summary>
        /// Only up is defined, and ClaimBtn_Up and CloseBtn_Up send it to the two buttons' state
        /// machines.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
        }
            
            
        protected override void InitializeComponents()
        {
            _tooltipBg = _sceneObject.FindById<ContainerNode>("tooltipBg");
            _claimBtn = _sceneObject.FindById<ButtonNode>("claimBtn");
            _chestHolder = _sceneObject.FindById<ContainerNode>("chestHolder");
            _txtAmount = _sceneObject.FindById<BoundsLayoutElementNode>("txtAmount");
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
            _tooltipClaimBtn = _claimBtn.FindById<ColorCorrectionNode>("tooltipClaimBtn");
            // Both amount texts sit under txtAmount, so it is found before them. The claim and
            // close colour nodes likewise depend on their buttons being found first.
            _starsAmount = _txtAmount.FindById<BitmapTextNode>("starsAmount");
            _powerAmount = _txtAmount.FindById<BitmapTextNode>("powerAmount");
            _tooltipCloseBtn = _closeBtn.FindById<ColorCorrectionNode>("tooltipCloseBtn");
            base.InitializeComponents();
        }
    }
}
