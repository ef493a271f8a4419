/*
 * Mega-win popup with a close button that plays "show" as soon as it is initialized and reports an
 * SZ_MEGAWIN extra-win event when deinitialized. InitializeComponents finds the "CloseBtn" node
 * before base initialization runs, and CloseBtn_Up drives that button's own state machine with
 * "up".
 */
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using TelmeRia.Core.ReelNetAPI;
using ZALVETIA.Common.UI.Model.Palace;

namespace ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin.MegaWin
{
    [SceneResource("SlotWinPopups/Megawin/scene.object", AsyncStates.LoadAsync)]
    public class MegaWinPopup : BaseExtraWinPopup
    {
        private IEventPublisher _eventPublisher;

        public static class States
        {
            public const string Up = "up";
        }

        protected ButtonNode _closeBtn;

        public MegaWinPopup(ContainerNode node, IEventPublisher eventPublisher) : base(node)
        {
            _eventPublisher = eventPublisher;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            ((ControlNode)_sceneObject).PostStateMachineEvent("show");
        }

        protected override void OnDeinitialize()
        {
            // The event is sent before the publisher reference is dropped and before base
            // deinitialization runs.
            _eventPublisher.SendMessage(new PalaceExtraWinOccuredEvent(ExtraWinType.SZ_MEGAWIN));
            _eventPublisher = null;
            base.OnDeinitialize();
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");

            base.InitializeComponents();
        }
    }
}
