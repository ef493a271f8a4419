/*
 * Wraps a scene node found by id so re-spin code can start its transition by posting a "show"
 * event to that node's state machine and awaiting it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins
{
    public class Slot290ReSpinTransitionHolder
    {
        private readonly Lazy<AbstractNode> _transitionHolder;

        public Slot290ReSpinTransitionHolder(ISlotSceneProvider sceneProvider)
        {
            // The lookup waits until ShowAsync first reads Value, so the scene only has to exist
            // by then; the found node is cached for later calls.
            _transitionHolder = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById("rs_trasition_states"));
        }

        public Task ShowAsync(CancellationToken token)
        {
            return _transitionHolder.Value.PostStateMachineEventAsync("show", token);
        }
    }
}
