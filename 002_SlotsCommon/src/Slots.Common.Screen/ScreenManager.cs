using System;
using Monosyne;

namespace Slots.Common.Screen
{
    // The game's screen: its orientation, and the coordinate system and projection of the scene in it
    // (the portrait ones are the landscape ones turned).
    public class ScreenManager
    {
        private GameOrientation _orientation;

        public ScreenManager(Rectangle landscapeCoordinateSystem, RectangleF landscapeProjection)
        {
            LandscapeCoordinateSystem = landscapeCoordinateSystem;
            LandscapeProjection = landscapeProjection;
        }

        public event Action<GameOrientation> OrientationChanged;

        public Rectangle LandscapeCoordinateSystem { get; }
        public RectangleF LandscapeProjection { get; }

        public Rectangle CoordinateSystem => IsPortraitOrientation
            ? new Rectangle(LandscapeCoordinateSystem.Y, LandscapeCoordinateSystem.X, LandscapeCoordinateSystem.Height, LandscapeCoordinateSystem.Width)
            : LandscapeCoordinateSystem;

        public RectangleF Projection => IsPortraitOrientation
            ? new RectangleF(LandscapeProjection.Y, LandscapeProjection.X, LandscapeProjection.Height, LandscapeProjection.Width)
            : LandscapeProjection;

        public bool IsPortraitOrientation => _orientation == GameOrientation.Portrait;
        public bool IsLandscapeOrientation => !IsPortraitOrientation;

        public GameOrientation Orientation
        {
            get => _orientation;
            set
            {
                if (_orientation == value)
                    return;
                _orientation = value;
                OrientationChanged?.Invoke(value);
            }
        }
    }
}
