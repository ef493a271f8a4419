namespace TelmeRia.Shared.Slot.Components.Jackpot.PanelBased
{
    public interface IJackpotItemListener
    {
        /// <summary>
        /// Subscribes this instance to the <see cref="IJackpotItem"/> events.
        /// </summary>
        void Subscribe();

        /// <summary>
        /// Unsubscribes this instance to the <see cref="IJackpotItem"/> events.
        /// </summary>
        void Unsubscribe();
    }
}
