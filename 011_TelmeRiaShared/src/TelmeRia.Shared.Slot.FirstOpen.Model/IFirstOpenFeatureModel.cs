namespace TelmeRia.Shared.Slot.FirstOpen.Model
{
    /// <summary>
    /// This model can be used to indicate that this is a first open.
    /// </summary>
    public interface IFirstOpenFeatureModel
    {
        bool IsFirstOpen { get; }
    }
}
