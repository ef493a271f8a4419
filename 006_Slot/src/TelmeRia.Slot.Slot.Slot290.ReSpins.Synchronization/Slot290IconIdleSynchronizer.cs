/*
 * Keeps a list of icon nodes. Whenever the idle event observer reports a configured event, it
 * posts that event name to the state machine of every listed node, so their animations stay in
 * step. Dispose unsubscribes from the observer.
 */
using System;
using System.Collections.Generic;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Synchronization
{
    public class Slot290IconIdleSynchronizer : IDisposable
    {
        private readonly List<ControlNode> _nodes;
        private readonly Slot290NodeIdleEventObserver _eventObserver;

        public Slot290IconIdleSynchronizer(Slot290NodeIdleEventObserver eventObserver)
        {
            _eventObserver = eventObserver;
            _eventObserver.EventRised += Synchronize;

            _nodes = new List<ControlNode>();
        }

        public void Synchronise(ControlNode node)
        {
            _nodes.Add(node);
        }

        public void ClearItems()
        {
            // Only forgets the nodes; they stay in the scene.
            _nodes.Clear();
        }

        private void Synchronize(string state)
        {
            foreach (var controlNode in _nodes)
            {
                controlNode.PostStateMachineEvent(state);
            }
        }

        public void Dispose()
        {
            _eventObserver.EventRised -= Synchronize;
        }
    }
}
