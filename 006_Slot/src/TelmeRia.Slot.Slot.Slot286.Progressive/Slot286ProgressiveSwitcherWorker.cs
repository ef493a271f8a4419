/*
 * A worker that shows or hides the chests node according to the IsOneOfJackpotProgression
 * condition. When the condition is satisfied, "hide" is posted, otherwise "default". The node is
 * found on the first run and reused after that, and the condition is looked up by name on every
 * run. The work completes synchronously.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot286.Progressive
{
    public class Slot286ProgressiveSwitcherWorker : IWorker
    {
        private readonly Lazy<AbstractNode> _chestsHolder;
        private readonly IConditionProvider _conditionProvider;

        public Slot286ProgressiveSwitcherWorker(ISlotSceneProvider slotSceneProvider,
            IConditionProvider conditionProvider)
        {
            _conditionProvider = conditionProvider;
            _chestsHolder = new Lazy<AbstractNode>(() => slotSceneProvider.SlotScene.FindById<AbstractNode>("chests"));
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            ICondition condition = _conditionProvider.GetCondition<ICondition>("IsOneOfJackpotProgression");
            _chestsHolder.Value.PostStateMachineEvent(condition.IsSatisfied() ? "hide" : "default");
            return Task.CompletedTask;
        }
    }
}
