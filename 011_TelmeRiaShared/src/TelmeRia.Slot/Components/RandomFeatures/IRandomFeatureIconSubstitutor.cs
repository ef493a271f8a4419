using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Components.RandomFeature
{
    /// <summary>
    /// The main goal of this interface is to extend the <see cref="IReelComponent"/> by substitute icon functionality.
    /// </summary>
    internal interface IRandomFeatureIconSubstitutor<TFeatureItem> 
        where TFeatureItem : IRandomFeatureItem
    {
        /// <summary>
        /// Returns the specialized <see cref="AbstractIntervalAction"/> for icon substitute effect.
        /// </summary>
        AbstractIntervalAction GetSubstituteIconAction(RandomFeatureTriggerInfo<TFeatureItem> info,
            SpinResult current);
    }
}
