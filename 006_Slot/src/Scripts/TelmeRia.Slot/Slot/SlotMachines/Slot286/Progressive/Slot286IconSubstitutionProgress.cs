/*
 * After a configured delay, replaces every visible icon that maps to an accumulator's wild with
 * the icon the replace rule gives for it. For each accumulator, its WildId selects icon ids from
 * the mapping and the visible reels are searched for them. Each match is substituted at its reel
 * and line. Only the async path acts; SetProgress does nothing.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot237.Progress.Substitute;
using Monosyne;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;

namespace TelmeRia.Slot.Slot.Slot286.Progressive
{
    public class Slot286IconSubstitutionProgress : IProgress<Slot237ProgressData>
    {
        private readonly Slot286ProgressiveConfig _accumulatorConfig;
        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly IIconReplaceRule _iconReplaceRule;
        private readonly IFramePulse _pulse;
        private readonly ISubstituteLogic _substituteLogic;

        public Slot286IconSubstitutionProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators, IFramePulse pulse,
            IIconReplaceRule iconReplaceRule, ISubstituteLogic substituteLogic, Slot286ProgressiveConfig accumulatorConfig)
        {
            _accumulators = accumulators;
            _pulse = pulse;
            _iconReplaceRule = iconReplaceRule;
            _substituteLogic = substituteLogic;
            _accumulatorConfig = accumulatorConfig;
        }

        public void SetProgress(Slot237ProgressData data)
        {
        }

        public virtual async System.Threading.Tasks.Task SetProgressAsync(Slot237ProgressData data, System.Threading.CancellationToken token)
        {
            // The wait is the only awaited step; the substitutions after it run synchronously in a
            // single pass.
            await GameTimer.Wait(_accumulatorConfig.DelayBeforeSubstitute, _pulse, token);
            
            var wildMapping = _accumulatorConfig.MappingIconIds;
            
            foreach (var progressData in _accumulators)
            {
                foreach (var icon in data.ViewReels.Find(wildMapping[progressData.WildId]))
                {
                    // The replacement is chosen from the icon's own drawable index, so different
                    // wild variants can map to different results.
                    _substituteLogic.SubstituteIcon(icon.Reel, icon.Line, _iconReplaceRule.GetReplacedWildIcon(icon.DrawableIndex));
                }
            }
        }
    }
}
