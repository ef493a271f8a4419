/*
 * Adds a fixed drawing angle to a reference scene object.
 */
namespace TelmeRia.Slot.Slot.Slot178.Animation.Reference
{
    using TelmeRia.Slot.Components.ReferenceAnimation;

    public class Slot178ReferenceFlyingObject : ReferenceSceneObject
    {
        public float Angle;
    }
}
