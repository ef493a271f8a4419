/*
 * Supplies an icon substitution that does nothing: whatever trigger info or spin result it
 * receives, it returns an empty interval action.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Components.RandomFeature
{
    internal class NullRandomFeatureIconSubstitutor<TFeatureItem> : IRandomFeatureIconSubstitutor<TFeatureItem>
        where TFeatureItem : IRandomFeatureItem
    {
        public AbstractIntervalAction GetSubstituteIconAction( RandomFeatureTriggerInfo<TFeatureItem> info, SpinResult current )
        {
            // A zero duration keeps this action from adding time when it runs alongside other
            // actions.
            return new EmptyIntervalAction( 0 );
        }
    }
}
