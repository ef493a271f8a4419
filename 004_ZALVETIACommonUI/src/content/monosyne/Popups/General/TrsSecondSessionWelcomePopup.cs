/*
 * Shows a welcome popup for the total reward social status, built from the sceneTRS_Welcome scene,
 * and closes with true when the check-out-benefits button is pressed. InitializeComponents finds
 * every node under TRSWelcome. OnInitialize hooks the benefits button to its click handler and to
 * the sound manager. Init then sets which status tier the container displays. The PrContainer_
 * methods and the States constants drive the same tier states by name, so each constant has to
 * match a state in the scene's state machine.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Managers.TotalRewardSocial;
using Monosyne.Ext;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UserInterface.Popups.TotalRewardSocial
{
    [Slots.Common.Scene.Resources.SceneResourceAttribute(@"Popups/General/sceneTRS_Welcome.object")]
    public sealed class TrsSecondSessionWelcomePopup : PopupV3Layout<bool>, ITrsWelcomePopup
    {
        protected ControlNode _tRSWelcome;
        protected ControlNode _light;
        protected ButtonNode _closeBtn;
        protected ControlNode _prContainer;
        protected ButtonNode _checkOutBenefitBtn;
        protected BitmapTextNode _line0;
        protected ControlNode _popup_bounds;
        private readonly SoundManager _soundManager;

        public TrsSecondSessionWelcomePopup(ContainerNode node, SoundManager soundManager)
            : base(node)
        {
            _soundManager = soundManager;
        }

        /// <summary>
        /// Posts the tier state derived from status to the container, shows that container only
        /// when newTrsView is true, and always hides the Light node. These nodes are assigned in
        /// InitializeComponents, so this must run after the popup has been initialized.
        /// </summary>
        public void Init(TrsStatusType status, bool newTrsView, string name)
        {
            _prContainer.PostStateMachineEvent(status.ToStateString());
            _prContainer.Visible = newTrsView;
            _light.Hidden = true;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _checkOutBenefitBtn.Clicked += BenifitsClicked;
            // The sound subscription made here is released in Dispose when disposing is true.
            _soundManager.Subscribe(_checkOutBenefitBtn);
        }

        /// <summary>
        /// Closes with true as the popup's bool result, so the code awaiting the result can act on
        /// the benefits choice.
        /// </summary>
        private void BenifitsClicked()
        {
            Close(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _soundManager.Unsubscribe(_checkOutBenefitBtn);
            }
            base.Dispose(disposing);
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Each tier method sends its fixed state name straight to the container's state machine,
        /// bypassing TrsStatusType. For example, PrContainer_Gold sends "gold".
        /// </summary>
        public void PrContainer_Bronze()
        {
            _prContainer.StateMachine.SendEvent(States.Bronze);
        }

        public void PrContainer_RoyalDiamond()
        {
            _prContainer.StateMachine.SendEvent(States.RoyalDiamond);
        }

        public void PrContainer_Platinum()
        {
            _prContainer.StateMachine.SendEvent(States.Platinum);
        }

        public void PrContainer_Diamond()
        {
            _prContainer.StateMachine.SendEvent(States.Diamond);
        }

        public void PrContainer_Silver()
        {
            _prContainer.StateMachine.SendEvent(States.Silver);
        }

        public void PrContainer_Gold()
        {
            _prContainer.StateMachine.SendEvent(States.Gold);
        }

        public void PrContainer_BlackDiamond()
        {
            _prContainer.StateMachine.SendEvent(States.BlackDiamond);
        }

        public void CheckOutBenefitBtn_Up()
        {
            _checkOutBenefitBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _tRSWelcome = _sceneObject.FindById<ControlNode>("TRSWelcome");
            _light = _tRSWelcome.FindById<ControlNode>("Light");
            _closeBtn = _tRSWelcome.FindById<ButtonNode>("CloseBtn");
            // PrContainer and the buttons are looked up under TRSWelcome, so they must be
            // descendants of that node in the scene.
            _prContainer = _tRSWelcome.FindById<ControlNode>("PrContainer");
            _checkOutBenefitBtn = _tRSWelcome.FindById<ButtonNode>("CheckOutBenefitBtn");
            _line0 = _tRSWelcome.FindById<BitmapTextNode>("line0");
            _popup_bounds = _tRSWelcome.FindById<ControlNode>("popup_bounds");

            base.InitializeComponents();
        }

        public static class States
        {
            public const string Up = "up";
            public const string Bronze = "bronze";
            public const string RoyalDiamond = "royal_diamond";
            public const string Platinum = "platinum";
            public const string Diamond = "diamond";
            public const string Silver = "silver";
            public const string Gold = "gold";
            public const string BlackDiamond = "black_diamond";
        }
    }
}
