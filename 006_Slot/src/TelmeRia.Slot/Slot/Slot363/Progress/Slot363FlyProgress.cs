/*
 * Slot286 fly progress with one Slot363 change: while the "IsOneOf3x3Types" condition holds,
 * SetProgressAsync returns a completed task and passes nothing to the base, so no fly-progress
 * update runs.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot286.Progressive;
using Monosyne;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot363.Progress
{
    public class Slot363FlyProgress : Slot286FlyProgress
    {
        private readonly ICondition _isOneOf3X3Type;
         
        public Slot363FlyProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            ISlotSceneProvider slotSceneProvider,
            IFramePulse framePulse,
            Slot286ProgressiveConfig accumulatorConfig,
            ISlot237FlyProgressProcessor flyObjectProcessor,
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider)
            : base(accumulators, slotSceneProvider, framePulse, accumulatorConfig, flyObjectProcessor, responseProvider)
        {
            // The condition is resolved once by name here; the free-spins controller and the
            // substitution progress use the same name.
            _isOneOf3X3Type = conditionProvider.GetCondition<ICondition>("IsOneOf3x3Types");
        }

        public override Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            // Checked on every call rather than cached, so a change in the condition between spins
            // takes effect at once.
            if (_isOneOf3X3Type.IsSatisfied())
                return Task.CompletedTask;

            return base.SetProgressAsync(data, token);
        }
    }
}
