/*
 * Tracks landscape and portrait coordinate systems and projections, the current ones, and the game
 * orientation, and raises events for orientation, coordinate-system, projection and viewport
 * changes. It handles ChangeOrientationEvent messages as a listener, and Orientation can also be
 * set directly.
 */
namespace Slots.Common.Screen
{
    using Slots.Common.Events;
    using Monosyne;
    using Monosyne.Graphics;
    using System;

    public interface IScreenManager : IDisposable, IListener<ChangeOrientationEvent>
    {
        Rectangle LandscapeCoordinateSystem { get; }

        Rectangle PortraitCoordinateSystem { get; }

        RectangleF LandscapeProjection { get; }

        RectangleF PortraitProjection { get; }

        Rectangle CoordinateSystem { get; }

        RectangleF Projection { get; }

        GameOrientation Orientation { get; set; }

        bool IsLandscapeOrientation { get; }

        bool IsPortraitOrientation { get; }

        event Action<GameOrientation> OrientationChanged;

        event Action<GameOrientation> BeforeOrientationChanged;

        event Action<Rectangle> CoordinateSystemChanged;

        event Action<RectangleF> ProjectionChanged;

        event Action<Viewport> ViewPortChanged;

        /// <summary>
        /// Dispose is declared again although IDisposable already declares it, so one public
        /// Dispose in an implementation satisfies both.
        /// </summary>
        void Dispose();

        void Handle(ChangeOrientationEvent message);
    }
}
