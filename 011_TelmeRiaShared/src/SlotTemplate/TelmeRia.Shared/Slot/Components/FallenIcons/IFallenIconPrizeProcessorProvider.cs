namespace TelmeRia.Shared.Slot.Components.FallenIcons
{
    /// <summary>
    /// Provides <see cref="IFallenIconPrizeProcessor"/> to process given prize.
    /// </summary>
    public interface IFallenIconPrizeProcessorProvider
    {
        /// <summary>
        /// Gets the processor by given <see cref="PrizeAmounts"/> value.
        /// </summary>
        IFallenIconPrizeProcessor GetProcessor(int prizeType);
    }
}
