/*
 * Drives the state machine of the paytable_rs scene node by posting mode names to it as events.
 */
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Paytable
{
    public class Slot290PaytableHolder
    {
        private readonly Lazy<AbstractNode> _transitionHolder;

        public Slot290PaytableHolder(ISlotSceneProvider sceneProvider)
        {
            // The node lookup waits until the first SetMode call, so the slot scene does not have
            // to exist at construction. After that, the found node is reused.
            _transitionHolder = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById("paytable_rs"));
        }

        public void SetMode(string state)
        {
            _transitionHolder.Value.PostStateMachineEvent(state);
        }
    }
}
