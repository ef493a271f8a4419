/*
 * Keeps the current orientation and derives from it the coordinate system and projection the scene
 * uses. Only the landscape rectangles are stored; the portrait ones are computed by swapping X
 * with Y and width with height. Setting Orientation raises its events in a fixed order. The
 * orientation starts at the enum's default value, and no event is raised for that starting value.
 */
using System;
using Monosyne;
using Monosyne.Graphics;
using Slots.Common.Events;

namespace Slots.Common.Screen
{
    // The game's screen: its orientation, and the coordinate system and projection of the scene in it
    // (the portrait ones are the landscape ones turned).
    public class ScreenManager : IScreenManager
    {
        private GameOrientation _orientation;

        public ScreenManager(Rectangle landscapeCoordinateSystem, RectangleF landscapeProjection)
        {
            LandscapeCoordinateSystem = landscapeCoordinateSystem;
            LandscapeProjection = landscapeProjection;
        }

        public event Action<GameOrientation> OrientationChanged;
        public event Action<GameOrientation> BeforeOrientationChanged;
        public event Action<Rectangle> CoordinateSystemChanged;
        public event Action<RectangleF> ProjectionChanged;
        // the viewport is the device's: nothing here changes it
        public event Action<Viewport> ViewPortChanged { add { } remove { } }

        public Rectangle LandscapeCoordinateSystem { get; }
        public RectangleF LandscapeProjection { get; }

        /// <summary>
        /// Example: landscape (0, 0, 1280, 720) gives portrait (0, 0, 720, 1280), and a landscape X
        /// of 10 becomes a portrait Y of 10.
        /// </summary>
        public Rectangle PortraitCoordinateSystem => new Rectangle(LandscapeCoordinateSystem.Y, LandscapeCoordinateSystem.X, LandscapeCoordinateSystem.Height, LandscapeCoordinateSystem.Width);
        public RectangleF PortraitProjection => new RectangleF(LandscapeProjection.Y, LandscapeProjection.X, LandscapeProjection.Height, LandscapeProjection.Width);

        /// <summary>
        /// Worked out on each read, so after the orientation changes it returns the other rectangle
        /// without anything being stored.
        /// </summary>
        public Rectangle CoordinateSystem => IsPortraitOrientation ? PortraitCoordinateSystem : LandscapeCoordinateSystem;

        public RectangleF Projection => IsPortraitOrientation ? PortraitProjection : LandscapeProjection;

        public bool IsPortraitOrientation => _orientation == GameOrientation.Portrait;
        public bool IsLandscapeOrientation => !IsPortraitOrientation;

        public GameOrientation Orientation
        {
            get => _orientation;
            set
            {
                // Setting the orientation it already has raises no event.
                if (_orientation == value)
                    return;
                // Handlers get the new value while the old orientation, CoordinateSystem and
                // Projection are still in place.
                BeforeOrientationChanged?.Invoke(value);
                _orientation = value;
                OrientationChanged?.Invoke(value);
                // Raised after _orientation is set, so the rectangles passed are already the ones
                // for the new orientation.
                CoordinateSystemChanged?.Invoke(CoordinateSystem);
                ProjectionChanged?.Invoke(Projection);
            }
        }

        // The message names no orientation: the device's stays as it is.
        public void Handle(ChangeOrientationEvent message)
        {
        }

        /// <summary>
        /// Nothing to release: the class holds no resources and subscribes to nothing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
