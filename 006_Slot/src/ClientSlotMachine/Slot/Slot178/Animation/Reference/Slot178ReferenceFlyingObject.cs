namespace TelmeRia.Slot.Slot.Slot178.Animation.Reference
{
    using TelmeRia.Shared.Slot.Common.ReferenceObjects;

    public class Slot178ReferenceFlyingObject : ReferenceSceneObject
    {
        public float Angle;
    }
}
