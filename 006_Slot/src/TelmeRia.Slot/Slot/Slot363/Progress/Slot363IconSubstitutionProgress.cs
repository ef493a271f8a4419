/*
 * Slot286 icon substitution progress that does nothing while the "IsOneOf3x3Types" condition
 * holds; in that case SetProgressAsync returns an already completed task instead of forwarding to
 * the base.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot237.Progress.Substitute;
using TelmeRia.Slot.Slot.Slot286.Progressive;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot363.Progress
{
    public class Slot363IconSubstitutionProgress : Slot286IconSubstitutionProgress
    {
        private readonly ICondition _isOneOf3X3Type;

        public Slot363IconSubstitutionProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            Monosyne.IFramePulse pulse, IIconReplaceRule iconReplaceRule, ISubstituteLogic substituteLogic,
            Slot286ProgressiveConfig accumulatorConfig, IConditionProvider conditionProvider) 
            : base(accumulators, pulse, iconReplaceRule, substituteLogic, accumulatorConfig)
        {
            _isOneOf3X3Type = conditionProvider.GetCondition<ICondition>("IsOneOf3x3Types");
        }

        public override Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            // Evaluated per call, so the same instance skips or runs depending on the condition at
            // that moment.
            if (_isOneOf3X3Type.IsSatisfied())
                return Task.CompletedTask;

            return base.SetProgressAsync(data, token);
        }
    }
}
