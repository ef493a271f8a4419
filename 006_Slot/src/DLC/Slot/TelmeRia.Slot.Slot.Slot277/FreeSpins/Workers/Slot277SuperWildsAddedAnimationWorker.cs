/*
 * Plays the wilds-added animation only when the IsWildsAdded condition holds. It posts "anim" to
 * the wilds_added_states node, found lazily in the slot scene. The returned task ends when the
 * animation finishes or the token is cancelled, and it completes at once when the condition is
 * false.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins.Workers
{
    public class Slot277SuperWildsAddedAnimationWorker : IWorker
    {
        private const string WildsAnimationNodeId = "wilds_added_states";

        private readonly Lazy<AbstractNode> _wildsAnimationNode;
        private readonly ICondition _wildsCounterChangedCondition;

        public Slot277SuperWildsAddedAnimationWorker(
            ISlotSceneProvider slotSceneProvider,
            IConditionProvider conditionProvider)
        {
            _wildsAnimationNode = new Lazy<AbstractNode>(() => slotSceneProvider
                .SlotScene.FindById<AbstractNode>(WildsAnimationNodeId));

            // The condition is fetched once here but evaluated on every run, so each spin sees its
            // current state.
            _wildsCounterChangedCondition = conditionProvider.GetCondition<ICondition>("IsWildsAdded");
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // WithCancellation lets the token end the wait even if the posted event itself does
            // not finish.
            return _wildsCounterChangedCondition.IsSatisfied() ?
                _wildsAnimationNode.Value.PostStateMachineEventAsync("anim", token).WithCancellation(token) :
                Task.CompletedTask;
        }
    }
}
