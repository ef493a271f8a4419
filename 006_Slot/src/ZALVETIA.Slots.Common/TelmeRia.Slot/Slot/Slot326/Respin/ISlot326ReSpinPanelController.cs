namespace TelmeRia.Slot.Slot.Slot326.Respin
{
    /// <summary>
    /// Slot326 Respin Panel Controller.
    /// </summary>
    public interface ISlot326ReSpinPanelController
    {
        /// <summary>
        /// Shows panel.
        /// </summary>
        void Show();

        /// <summary>
        /// Updates counter.
        /// </summary>
        void UpdateCounter(int value);

        /// <summary>
        /// Hides panel.
        /// </summary>
        void Hide();

        /// <summary>
        /// Plays multiplier animation.
        /// </summary>
        void PlayMultiplier();
    }
}
