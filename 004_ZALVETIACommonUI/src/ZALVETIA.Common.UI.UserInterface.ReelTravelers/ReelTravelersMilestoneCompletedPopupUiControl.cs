/*
 * Drives the milestone-completed popup. It exposes the prize line and the coin animation holder
 * for callers to fill, and forwards OK button taps as CollectClicked without closing itself, so a
 * subscriber decides when the popup ends. Popup_Show, Popup_Hide and OkBtn_Up send the event names
 * in States.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using System;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers
{
    [SceneResource("ReelTravelers/MilestoneCompletedPopup/scene.object")]
    public class ReelTravelersMilestoneCompletedPopupUiControl : PopupV3Layout<Unit>
    {
        public event Action CollectClicked;

        /// <summary>
        /// The holder is stored as a ControlNode but exposed as a ContainerNode, so callers get
        /// only container operations through it.
        /// </summary>
        public ContainerNode CoinsAnimationHolder => _coinsAnimationHolder;
        public LinearLayoutGroupNode PrizeLineHolder => _prizeLine;

        protected ControlNode _popup;
        protected ButtonNode _okBtn;
        protected LinearLayoutGroupNode _prizeLine;
        protected ControlNode _coinsAnimationHolder;

        public ReelTravelersMilestoneCompletedPopupUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The null-conditional invoke makes a tap with no subscriber a no-op.
            _okBtn.Clicked += () => CollectClicked?.Invoke();
        }

        public void Popup_Show() => _popup.StateMachine.SendEvent(States.Show);
        public void Popup_Hide() => _popup.StateMachine.SendEvent(States.Hide);

        public void OkBtn_Up() => _okBtn.StateMachine.SendEvent(States.Up);

        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            // All lookups search beneath _popup, so _popup must be assigned first.
            _okBtn = _popup.FindById<ButtonNode>("OkBtn");
            _prizeLine = _popup.FindById<LinearLayoutGroupNode>("prizeLine");
            _coinsAnimationHolder = _popup.FindById<ControlNode>("coinsAnimationHolder");

            base.InitializeComponents();
        }

        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
        }
    }
}
