/*
 * Swaps every visible accumulator wild on the reels for its substitute icon after a configured
 * delay. For each accumulator, the wild positions in the reel grid become actions. Each action
 * asks the replace rule for the new id and passes it to the substitute logic. The delay and the
 * parallel group of substitutions run in sequence on the frame pulse.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot237.Progress.Substitute;
using TelmeRia.Slot.SlotCommon.Slot237;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot237.Progress
{
    public class Slot237IconSubstitutionProgress : IProgress<Slot237ProgressData>
    {
        private readonly IIconReplaceRule _iconReplaceRule;
        private readonly ISubstituteLogic _substituteLogic;
        private readonly ISlot237ChestConfig _accumulatorConfig;
        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly IFramePulse _pulse;

        public Slot237IconSubstitutionProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            IFramePulse pulse, IIconReplaceRule iconReplaceRule, ISubstituteLogic substituteLogic,
            ISlot237ChestConfig accumulatorConfig)
        {
            _accumulators = accumulators;
            _pulse = pulse;
            _iconReplaceRule = iconReplaceRule;
            _substituteLogic = substituteLogic;
            _accumulatorConfig = accumulatorConfig;
        }

        /// <summary>
        /// Empty; only the async path performs substitutions.
        /// </summary>
        public void SetProgress(Slot237ProgressData data)
        {
        }

        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            var animations = new List<AbstractIntervalAction>();
            foreach (var accumulator in _accumulators)
            {
                // Positions are found by the accumulator's wild id, the same lookup the fly,
                // animation and sound steps use.
                var wilds = data.ViewReels.Find(accumulator.WildId);
                foreach (var wild in wilds)
                {
                    animations.Add(GetSubstituteAction(wild));
                }
            }
            var parallelAction = new ParallelInterval(animations);
            
            // Ordered so that no icon changes until the delay has elapsed; the substitutions then
            // all happen together.
            var commonSequances = new List<AbstractIntervalAction> 
            {
                new OnceFactoredLazyAction(() => new DelayAction(_accumulatorConfig.DelayBeforeSubstitute)),
                parallelAction
            };
            return _pulse.StartActionAsync(
                new SequenceInterval(commonSequances), token);
        }

        private AbstractIntervalAction GetSubstituteAction(IconIndex wild) =>
            new FuncIntervalAction(() => _substituteLogic.SubstituteIcon(wild.Reel, wild.Line, _iconReplaceRule.GetReplacedWildIcon(wild.DrawableIndex)), true);
    }
}
