/*
 * Holds one feature item on a scene node; ChangeFeatureAndWait returns the change as an interval
 * action, and ChangeFeature is its void counterpart.
 */
namespace TelmeRia.Slot.Components.RandomFeature.Holder;

using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;


internal interface IRandomFeatureHolder<TFeatureItem>
    where TFeatureItem : IRandomFeatureItem
{
    ControlNode SceneObject { get; }
    TFeatureItem Feature { get; }

    AbstractIntervalAction ChangeFeatureAndWait(TFeatureItem feature);
    void ChangeFeature(TFeatureItem feature);
}
