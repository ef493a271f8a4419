/*
 * Plays the wilds-added animation on every run by posting "anim" to the wilds_added_states node,
 * found lazily in the slot scene. It returns that task. Unlike the Super variant, it checks no
 * condition and adds no WithCancellation wrapper.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins.Workers
{
    public class Slot277WildsAddedAnimationWorker : IWorker
    {
        private const string WildsAnimationNodeId = "wilds_added_states";

        private readonly Lazy<AbstractNode> _wildsAnimationNode;

        public Slot277WildsAddedAnimationWorker(
            ISlotSceneProvider slotSceneProvider)
        {
            _wildsAnimationNode = new Lazy<AbstractNode>(() => slotSceneProvider
                .SlotScene.FindById<AbstractNode>(WildsAnimationNodeId));
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _wildsAnimationNode.Value.PostStateMachineEventAsync("anim", token);
        }
    }
}
