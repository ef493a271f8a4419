/*
 * Drives the scene's highlight node from fast-spin button events: a spin click posts "start" to
 * its state machine and a stop click posts "default". The component registers with the event
 * aggregator in its constructor and unregisters in Dispose, while the node itself is only looked
 * up in Initialize, so events that arrive before Initialize, or when the scene has no node with
 * that id, do nothing.
 */
using TelmeRia.Shared.Slot.FastSpin.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot390.FastSpin
{
    public class Slot390ReelsIdleComponent : SlotComponent, 
        IListener<FastSpinEvents.SpinButtonClicked>,
        IListener<FastSpinEvents.StopButtonClicked>
    {
        private const string FastSpinHighlight = "highlight"; 
        
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IEventAggregator _eventAggregator;

        private ControlNode _fastSpinHighlight;

        public Slot390ReelsIdleComponent(ISlotSceneProvider sceneProvider, IEventAggregator eventAggregator)
        {
            _sceneProvider = sceneProvider;
            _eventAggregator = eventAggregator;
            _eventAggregator.AddListener(this);
        }

        public override void Initialize()
        {
            base.Initialize();
            // SlotScene may be null here; the field then stays null and both handlers skip the
            // post.
            _fastSpinHighlight = _sceneProvider.SlotScene?.FindById<ControlNode>(FastSpinHighlight);
        }

        public void Handle(FastSpinEvents.SpinButtonClicked message)
        {
            _fastSpinHighlight?.PostStateMachineEvent("start");
        }

        public void Handle(FastSpinEvents.StopButtonClicked message)
        {
            _fastSpinHighlight?.PostStateMachineEvent("default");
        }

        public override void Dispose()
        {
            base.Dispose();
            _eventAggregator.RemoveListener(this);
        }
    }
}
