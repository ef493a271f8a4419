/*
 * Builds the action that swaps the stopped icon under a triggered random feature for the
 * substitute named by that feature type's mapping. When no swap applies, it returns an action that
 * does nothing.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Components.RandomFeature
{
    /// <summary>
    /// Turns the icon that triggered a random feature into the icon its mapping names
    /// (<see cref="RandomFeatureIconMapping{TFeatureItem}.IconTriggerTransitions"/>).
    /// </summary>
    internal class RandomFeatureIconSubstitutor<TFeatureItem> : IRandomFeatureIconSubstitutor<TFeatureItem>
        where TFeatureItem : IRandomFeatureItem
    {
        private readonly RandomFeatureConfig<TFeatureItem> _config;
        private readonly IReelEngine _reelEngine;

        public RandomFeatureIconSubstitutor(RandomFeatureConfig<TFeatureItem> config, IReelEngine reelEngine)
        {
            _config = config;
            _reelEngine = reelEngine;
        }

        public AbstractIntervalAction GetSubstituteIconAction(RandomFeatureTriggerInfo<TFeatureItem> info, SpinResult current)
        {
            // The first mapping whose feature type matches is used, so later mappings for the same
            // type are never read.
            var mapping = _config.FeatureIconMappings.FirstOrDefault(m => m.Feature.FeatureType == info.Feature.FeatureType);
            var icon = _reelEngine.GetStopedIconIndex(info.Reel, info.Line);
            // No mapping, or a stopped icon with no transition, gives a zero-length empty action,
            // so callers can always run the result.
            if (mapping == null || !mapping.IconTriggerTransitions.TryGetValue(icon, out var substituteIcon))
            {
                return new EmptyIntervalAction(0);
            }

            // The swap is deferred until the action runs. For example, with a transition from 7 to
            // 12, a stopped icon 7 at the trigger cell becomes 12 then.
            return new FuncIntervalAction(() => _reelEngine.SubstituteEntity(info.Reel, info.Line, icon, substituteIcon));
        }
    }
}
