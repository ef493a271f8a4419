namespace TelmeRia.Slot.BoardGame
{

    /// <summary>
    /// The main goal of this interface is to provide the BoardGame collect status.
    /// </summary>
    public interface IBoardGameCollectStatusProvider
    {
        /// <summary>
        /// Indicates whether need to collect chests or not.
        /// </summary>
        bool IsCollected { get; }
    }
}
