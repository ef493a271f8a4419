namespace TelmeRia.Slot.Slot.Slot310.Configs
{
    /// <summary>
    /// Provides regular config.
    /// </summary>
    public interface ISlot310RegularConfig
    {
        /// <summary>
        /// ReelCount.
        /// </summary>
        int ReelCount { get; }

        /// <summary>
        /// LineCount.
        /// </summary>
        int LineCount { get; }
    }
}
