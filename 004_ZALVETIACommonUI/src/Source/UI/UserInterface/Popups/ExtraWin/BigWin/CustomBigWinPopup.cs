/*
 * Shows the big-win popup from a slot's own resources instead of the shared scene, starting its
 * "show" state on initialize. On deinitialize it publishes a BigWin extra-win event and then drops
 * the publisher, the same way the shared big-win popup does.
 */
using Slots.Common.Screen;
using Monosyne.Scene.V3.Actions;
using TelmeRia.Core.ReelNetAPI;
using ZALVETIA.Common.UI.Model.Palace;
using Slots.Common;
using ZALVETIA.Common.UserInterface.Challenges;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using EventStream;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using System.Runtime.CompilerServices;
using Monosyne.Faa.IF;
using ContentSystem;
using Monosyne.Scene.V3.Layout;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin.BigWin
{
    /// <summary>
    /// SlotResource loads the scene from the slot's content path, not from the shared popup scenes.
    /// </summary>
    [SlotResource("slot/popups/bigwin/scene.object")]
    public class CustomBigWinPopup : BaseExtraWinPopup
    {
        private IEventPublisher _eventPublisher;
		
        public CustomBigWinPopup(ContainerNode node, IEventPublisher eventPublisher) : base(node)
        {
            _eventPublisher = eventPublisher;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Posted after base initialization so that the loaded scene is ready to receive
            // events.
            _sceneObject.PostStateMachineEvent("show");
        }

        protected override void OnDeinitialize()
        {
            // The event marks the big win when the popup is torn down.
            _eventPublisher.SendMessage(new PalaceExtraWinOccuredEvent(ExtraWinType.BigWin));
            _eventPublisher = null;
            base.OnDeinitialize();
        }
    }
}
