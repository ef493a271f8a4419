namespace TelmeRia.Slot.Slot.Slot308.Background
{
    /// <summary>
    /// Provides the background control.
    /// </summary>
    public interface IBackgroundController
    {
        /// <summary>
        /// Shows regular background.
        /// </summary>
        void ShowRegularBackground();

        /// <summary>
        /// Shows FreeSpin background.
        /// </summary>
        void ShowFreeSpinBackground();
    }
}
