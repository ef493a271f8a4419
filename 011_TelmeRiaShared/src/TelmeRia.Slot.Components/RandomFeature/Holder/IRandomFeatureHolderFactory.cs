/*
 * Creates a holder that binds a scene node to a feature item of the constrained item type.
 */
namespace TelmeRia.Slot.Components.RandomFeature.Holder;

using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;


internal interface IRandomFeatureHolderFactory<TFeatureItem>
    where TFeatureItem : IRandomFeatureItem
{
    IRandomFeatureHolder<TFeatureItem> Create(ControlNode sceneObject, TFeatureItem item);
}
