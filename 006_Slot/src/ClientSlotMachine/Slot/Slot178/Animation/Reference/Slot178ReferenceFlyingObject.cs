namespace TelmeRia.Slot.Slot.Slot178.Animation.Reference
{

    public class Slot178ReferenceFlyingObject : ReferenceSceneObject
    {
        public float Angle;
    }
}
