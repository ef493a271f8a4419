/*
 * Panel holders for random features: the factory wraps a scene node and a feature in a holder, and
 * the holder keeps the current feature and switches the node's state machine by posting the
 * feature type's name as the event.
 */
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Components.RandomFeature;
using TelmeRia.Slot.Components.RandomFeature.Holder;

namespace TelmeRia.Slot.Slot.Slot180.RandomFeatures
{
    /// <summary>A feature's place on the random feature panel: its scene shows the feature by the state named as its type.</summary>
    internal class Slot180RandomFeatureHolder : IRandomFeatureHolder<IRandomFeatureItem>
    {
        public ControlNode SceneObject { get; }

        public IRandomFeatureItem Feature { get; private set; }

        public Slot180RandomFeatureHolder(ControlNode sceneObject, IRandomFeatureItem feature)
        {
            SceneObject = sceneObject;
            // The constructor goes through ChangeFeature, so a new holder already shows its first
            // feature without waiting.
            ChangeFeature(feature);
        }

        public AbstractIntervalAction ChangeFeatureAndWait(IRandomFeatureItem feature)
        {
            Feature = feature;
            // Unlike ChangeFeature, this returns an action that waits for the posted state change;
            // Feature is updated before that action runs.
            return SceneObject.PostStateMachineEventAndWait(feature.FeatureType.ToString());
        }

        public void ChangeFeature(IRandomFeatureItem feature)
        {
            Feature = feature;
            SceneObject.PostStateMachineEvent(feature.FeatureType.ToString());
        }
    }

    internal class Slot180RandomFeatureHolderFactory : IRandomFeatureHolderFactory<IRandomFeatureItem>
    {
        public IRandomFeatureHolder<IRandomFeatureItem> Create(ControlNode sceneObject, IRandomFeatureItem item)
        {
            return new Slot180RandomFeatureHolder(sceneObject, item);
        }
    }
}
