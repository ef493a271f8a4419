/*
 * Wraps the scene's mini-map button: it turns clicks into MiniMapButtonPressed messages on the
 * event aggregator and exposes Enable and Disable, which post state machine events to the button
 * node. OnInitializeAsync must run before Enable, Disable or disposal, since each uses the button
 * found there.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.MiniMap.Events;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot310.MiniMap.MiniMapButton
{
    public class Slot310MiniMapButtonController: ControllerBase
    {
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IEventAggregator _eventAggregator;
        
        private ButtonNode _miniMapButton;
        
        public Slot310MiniMapButtonController(IEventAggregator eventAggregator, ISlotSceneProvider slotSceneProvider) 
        {
            _slotSceneProvider = slotSceneProvider;
            _eventAggregator = eventAggregator;
        }

        protected override Task OnInitializeAsync()
        {
            // Looked up once in the current slot scene; the click handler attached here is
            // detached in OnDispose.
            _miniMapButton = _slotSceneProvider.SlotScene.FindById<ButtonNode>("miniMapBtn");
            _miniMapButton.Clicked += SendMiniMapEvent;
            
            return Task.CompletedTask;
        }

        private void SendMiniMapEvent()
        {
            _eventAggregator.SendMessage<MiniMapEvents.MiniMapButtonPressed>();
        }

        public void Enable()
        {
            // Enable and Disable keep no state of their own, so repeated calls simply post the
            // event again.
            _miniMapButton.PostStateMachineEvent("up");
        }
        
        public void Disable()
        {
            _miniMapButton.PostStateMachineEvent("dis");
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _miniMapButton.Clicked -= SendMiniMapEvent;
        }
    }
}
