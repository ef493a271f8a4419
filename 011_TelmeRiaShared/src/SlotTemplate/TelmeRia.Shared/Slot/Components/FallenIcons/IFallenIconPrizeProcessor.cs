namespace TelmeRia.Shared.Slot.Components.FallenIcons
{
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Processor to process the prize from <see cref="IFallenIcon"/>.
    /// </summary>
    public interface IFallenIconPrizeProcessor
    {
        /// <summary>
        /// Determines whether this instance can process given <see cref="PrizeAmounts"/> value.
        /// </summary>
        bool CanProcessType(int prizeType);

        /// <summary>
        /// Processes given <see cref="IFallenIcon"/>.
        /// </summary>
        Task ProcessAsync(IFallenIcon icon, CancellationToken token);
    }
}
