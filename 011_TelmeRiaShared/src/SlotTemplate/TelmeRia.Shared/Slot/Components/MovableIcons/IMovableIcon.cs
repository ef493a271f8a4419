namespace TelmeRia.Shared.Slot.Components.MovableIcons
{
    using Monosyne;
    using Monosyne.Scene.V3;
    using System;

    /// <summary>
    /// Icon over the game table. By default, its <see cref="AbstractNode.Parent"/> is <see cref="ReelsEngine.IReelsConfig.LayerSticky"/>.
    /// In this case its <see cref="IIconMovementController"/> would be <see cref="SlotStickyPositionCalculator"/>.
    /// </summary>
    public interface IMovableIcon : IDisposable
    {
        /// <summary>
        /// Gets or sets position of this icon. It uses position to correctly track it in some features. For example stick feature.
        /// </summary>
        Point CurrentPosition { get; set; }

        /// <summary>
        /// Gets the node linked to this icon.
        /// </summary>
        AbstractNode Node { get; }
    }
}
