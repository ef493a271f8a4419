namespace TelmeRia.Shared.Slot.Components.MovableIcons
{
    using Monosyne;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Related with the <see cref="IMovableIcon"/> and provides the mechanism to manage it.
    /// </summary>
    /// <remarks>Does not manage collision with another <see cref="IMovableIcon"/> if the target position is busy.</remarks>
    /// <remarks>Does not allow to move it to itself position if position changes expected.</remarks>
    public interface IIconMovementController : IDisposable
    {
        /// <summary>
        /// Gets the existing positions.
        /// </summary>
        IList<Point> ExistingPositions { get; }

        /// <summary>
        /// Gets the icon by given position if such exists.
        /// </summary>
        IMovableIcon GetIcon(Point position);

        /// <summary>
        /// Determines whether the specified position is exists.
        /// </summary>
        /// <param name="position">The position.</param>
        bool IsExists(Point position);

        /// <summary>
        /// Adds the icon by given position.
        /// </summary>
        /// <param name="icon">The icon.</param>
        /// <param name="position">The position row/column.</param>
        void AddIcon(IMovableIcon icon, Point position);

        /// <summary>
        /// Removes all icons from tracking.
        /// </summary>
        void RemoveIcons();

        /// <summary>
        /// Removes the icon by given position and forces to dispose it.
        /// </summary>
        /// <param name="position">The position row/column.</param>
        void RemoveIcon(Point position);

        /// <summary>
        /// Asynchronously moves the icon from source to target positions and changes its position. If tracking is disabled then icon will be removed from the tracking even if it is null.
        /// </summary>
        /// <param name="source">Source position row/column.</param>
        /// <param name="target">Target position row/column.</param>
        Task MoveAsync(Point source, Point target, CancellationToken token);
    }
}
