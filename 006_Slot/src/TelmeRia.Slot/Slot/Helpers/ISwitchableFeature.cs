namespace TelmeRia.Slot.Slot.Helpers
{
    /// <summary>A feature that the bet switches on and off (it is active from a given bet on).</summary>
    public interface ISwitchableFeature
    {
        bool IsFeatureActive { get; }
    }
}
