/*
 * Super-win popup, marked with a slot resource path, that posts "show" after the base setup has
 * posted "empty" and armed closing on "static". On deinitialize it publishes a palace extra-win
 * event of type SZ_SUPERWIN and then drops the publisher reference.
 */
using Slots.Common;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.StagesBase;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Core.ReelNetAPI;
using ZALVETIA.Common.UI.Model.Palace;

namespace ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin.SuperWin
{
    [SlotResource("slot/popups/superwin/scene.object")]
    public class CustomSuperWinPopup : BaseExtraWinPopup
    {

        private IEventPublisher _eventPublisher;

        public CustomSuperWinPopup(ContainerNode node, IEventPublisher eventPublisher) : base(node)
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
            _eventPublisher.SendMessage(new PalaceExtraWinOccuredEvent(ExtraWinType.SZ_SUPERWIN));
            _eventPublisher = null;
            base.OnDeinitialize();
        }
    }
}
