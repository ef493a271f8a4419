/*
 * Watches a single control node and raises EventRised with the event name each time that node
 * passes one of the configured synchronization events. The icon synchronizer subscribes to it and
 * relays those events to other nodes.
 */
using System;
using TelmeRia.Slot.Slot.Slot290.Config.Sticky;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Synchronization
{
    public class Slot290NodeIdleEventObserver
    {
        private readonly ISlot290IconSynchronizationConfig _synchronizationConfig;
        private ControlNode _node;
        
        public event Action<string> EventRised;
        
        public Slot290NodeIdleEventObserver(ISlot290IconSynchronizationConfig synchronizationConfig)
        {
            _synchronizationConfig = synchronizationConfig;
        }

        public void UpdateObservableNode(ControlNode node)
        {
            // Clears all filters on the previous node, not only the ones added here; passing a
            // null node just stops observation.
            _node?.EventFilters.Clear();
            _node = node;
            foreach (var syncEvent in _synchronizationConfig.SynchronizationEvents)
            {
                node?.EventFilters.Add(
                    new EventFilterByEventName(
                        syncEvent,
                        () =>
                        {
                            // Each filter captures its own event name, so subscribers learn which
                            // configured event fired.
                            EventRised?.Invoke(syncEvent);
                        }));
            }
        }
    }
}
