namespace TelmeRia.Shared
{
    /// <summary>
    /// Holds the game controls manager of the running game (set when the game creates it), so that buttons can
    /// be joined to the game controls from anywhere.
    /// </summary>
    public class GameControlsProvider
    {
        public static GameControlsProvider Instance { get; } = new GameControlsProvider();

        public IGameControlsManager Manager { get; set; }
    }
}
