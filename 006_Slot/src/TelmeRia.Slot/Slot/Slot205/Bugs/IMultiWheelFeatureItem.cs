using TelmeRia.Slot.Components.RandomFeature;

namespace TelmeRia.Slot.Slot.Slot205.Bugs
{
    /// <summary>A random feature of Slot205's multi wheel, with the value it won.</summary>
    public interface IMultiWheelFeatureItem : IRandomFeatureItem
    {
        int FeatureValue { get; }
    }
}
