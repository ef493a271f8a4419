namespace TelmeRia.Slot.Actions
{
    /// <summary>
    /// Build action type.
    /// </summary>
    public enum BuildType
    {
        Standalone,
        Sequential,
        Parallel,
        Series
    }
}
