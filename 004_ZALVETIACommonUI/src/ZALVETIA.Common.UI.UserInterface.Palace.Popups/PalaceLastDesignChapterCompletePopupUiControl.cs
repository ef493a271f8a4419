/*
 * Wraps the last design chapter completion popup, which has no text setters: callers fill the
 * exposed reward formula layout and the character holder themselves. InitializeComponents finds
 * the nodes, OnInitialize routes the claim button's click to ClosePopupRequested, and the other
 * methods send Show, Hide or Up events to the popup and claim button state machines.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.Palace.Popups
{
    [DynamicSceneResource("Palace/CompletePopups/palaceLastDesignCompletePopup.object")]
    public class PalaceLastDesignChapterCompletePopupUiControl : PalaceChapterCompletionPopupBase
    {
        public ContainerNode CharacterHolder => _spineAnimationHolder;
        public override ContainerNode FlyingCoinsAnimationHolder => _coinsAnimationHolder;
        /// <summary>
        /// Hands out the prizeLine linear layout group so a caller can fill the reward line
        /// directly.
        /// </summary>
        public LinearLayoutGroupNode RewardFormulaHolder => _prizeLine;

        public PalaceLastDesignChapterCompletePopupUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The claim button takes the place of the OK button used in the other completion
            // popups. A click only raises ClosePopupRequested.
            _claimBtn.Clicked += FireClosePopupRequested;
        }

        public void Popup_Show()
        {
            _popup.StateMachine.SendEvent(States.Show);
        }

        public void Popup_Hide()
        {
            _popup.StateMachine.SendEvent(States.Hide);
        }

        public void ClaimBtn_Up()
        {
            _claimBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _claimBtn = _popup.FindById<ButtonNode>("claimBtn");
            _spineAnimationHolder = _popup.FindById<ContainerNode>("spineAnimationHolder");
            _prizeLine = _popup.FindById<LinearLayoutGroupNode>("prizeLine");
            _coinsAnimationHolder = _popup.FindById<ContainerNode>("coinsAnimationHolder");
            base.InitializeComponents();
        }

        protected ControlNode _popup;
        protected ButtonNode _claimBtn;
        protected ContainerNode _spineAnimationHolder;
        protected LinearLayoutGroupNode _prizeLine;
        protected ContainerNode _coinsAnimationHolder;
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
        }
    }
}
