namespace TelmeRia.Shared.Slot.Components.StickyIcons
{
    using TelmeRia.Shared.Slot.Components.MovableIcons;
    using Monosyne;
    using Slots.Common.Screen;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Related with the <see cref="ISlotStickyPositionCalculator"/> and provides the methods to put and manage stick icons over the game table.
    /// </summary>
    public interface IStickyIconController
    {
        /// <summary>
        /// Gets the positions for the stuck icons.
        /// </summary>
        IList<Point> ExistingPositions { get; }

        /// <summary>
        /// Gets stuck icon by given position.
        /// </summary>
        /// <typeparam name="T">Type of the icon.</typeparam>
        /// <param name="point">Position row/column.</param>
        T GetIcon<T>(Point point) where T : UiControl, IMovableIcon;

        /// <summary>
        /// Gets stuck icons of given type.
        /// </summary>
        IList<T> GetIcons<T>() where T : UiControl, IMovableIcon;

        /// <summary>
        /// Removes all icons.
        /// </summary>
        void RemoveIcons();

        /// <summary>
        /// Removes icon by given position.
        /// </summary>
        /// <param name="position">Position row/column.</param>
        void RemoveIcon(Point position);

        /// <summary>
        /// Determines whether the specified position is exists.
        /// </summary>
        /// <param name="position">Position row/column.</param>
        bool IsExists(Point position);

        /// <summary>
        /// Adds icon by given position.
        /// </summary>
        /// <param name="position">Position row/column.</param>
        Task<T> StickAsync<T>(string id, Point position, CancellationToken token) where T : UiControl, IMovableIcon;
    }
}
