namespace ZALVETIA.Common.Factories
{
    /// <summary>The UI features a platform (store) has or lacks; each platform's UI services module registers its own.</summary>
    public interface IPlatformUiFeatures
    {
    }
}
