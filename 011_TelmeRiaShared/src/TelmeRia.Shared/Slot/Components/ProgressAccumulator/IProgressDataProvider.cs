namespace TelmeRia.Shared.Slot.Components.ProgressAccumulator
{
    /// <summary>
    /// Provides progress data.
    /// </summary>
    /// <typeparam name="T">Type of progress data.</typeparam>
    public interface IProgressDataProvider<T>
    {
        /// <summary>
        /// Gets progress data.
        /// </summary>
        T GetData();
    }
}
