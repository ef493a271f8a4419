namespace TelmeRia.Shared.Slot.Components.StickyIcons
{
    using Monosyne;

    public interface ISlotStickyPositionCalculator
    {
        /// <summary>
        /// Calculates the position of icon through its index.
        /// </summary>
        Vector2D CalculatePosition(Point iconIndex);
    }
}
