/*
 * Mega-win popup, marked with a slot resource path, that starts its show animation right away. On
 * deinitialize it publishes a palace extra-win event of type SZ_MEGAWIN. The base class has
 * already posted "empty" and armed closing on "static" before "show" is posted here.
 */
using Slots.Common;
using Slots.Common.StagesBase;
using Slots.Common.Scene.Resources.Slot;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Core.ReelNetAPI;
using ZALVETIA.Common.UI.Model.Palace;

namespace ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin.MegaWin
{
    [SlotResource("slot/popups/megawin/scene.object")]
    public class CustomMegaWinPopup : BaseExtraWinPopup
    {
        private IEventPublisher _eventPublisher;
     
        public CustomMegaWinPopup(ContainerNode node, IEventPublisher eventPublisher) : base(node)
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
            _eventPublisher.SendMessage(new PalaceExtraWinOccuredEvent(ExtraWinType.SZ_MEGAWIN));
            _eventPublisher = null;
            base.OnDeinitialize();
        }
    }
}
