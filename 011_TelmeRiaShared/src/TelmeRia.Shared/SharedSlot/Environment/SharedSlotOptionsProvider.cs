using Monosyne;

namespace TelmeRia.Shared.SharedSlot.Environment
{
    /// <summary>
    /// Where the shared slot's machine is shown: its view on the screen (in screen pixels) and the scale from the game's
    /// projection to the screen, both read from the game's display when asked.
    /// </summary>
    public class SharedSlotOptionsProvider
    {
        private readonly Game _game;

        public SharedSlotOptionsProvider(Game game)
        {
            _game = game;
        }

        public System.Drawing.Rectangle ScreenView
        {
            get
            {
                var displayMode = _game.GameView.CurrentDisplayMode;
                return new System.Drawing.Rectangle(0, 0, displayMode.Width, displayMode.Height);
            }
        }

        public Vector2D ViewPortScale
        {
            get
            {
                var displayMode = _game.GameView.CurrentDisplayMode;
                var projection = _game.GetCurrentProjection();
                if (projection.Width <= 0 || projection.Height <= 0)
                {
                    return Vector2D.One;
                }

                return new Vector2D(displayMode.Width / projection.Width, displayMode.Height / projection.Height);
            }
        }
    }
}
