namespace TelmeRia.Shared.Slot.Components.FallenIcons
{
    using TelmeRia.Shared.Slot.Components.MovableIcons;

    /// <summary>
    /// Icon which can fall by gravity.
    /// </summary>
    public interface IFallenIcon : IMovableIcon
    {
        /// <summary>
        /// Gets the value of this icon if it is positive. Otherwise if not positive, the value gets from the
        /// <see cref="IFallenIconPrizeProcessor"/> which can work with this icon type.
        /// </summary>
        long PrizeValue { get; }

        /// <summary>
        /// Gets the prize type of this icon.
        /// </summary>
        int PrizeType { get; }

        /// <summary>
        /// Collects the prize if the <see cref="IFallenIconPrizeProcessor"/> exists for the <see cref="PrizeType"/>.
        /// </summary>
        void CollectPrize();
    }
}
