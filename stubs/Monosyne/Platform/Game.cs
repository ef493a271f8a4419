// Stand-in for the Monosyne engine's Game base class, its platform part: built on a platform, Run initializes it
// (Initialize, then the Initialized event), Pause/Resume follow the activity, Exit is the game asking to end,
// Dispose the teardown when the activity is destroyed.
using System;
using Monosyne.Platform;

namespace Monosyne
{
    public partial class Game : IDisposable
    {
        public IPlatform Platform { get; }
        public bool IsInitialized { get; private set; }
        public bool IsActive { get; private set; }
        public bool IsExited { get; private set; }

        /// <summary>The game on a platform that runs now (nodes that no game was given to belong to it).</summary>
        public static Game Running { get; private set; }

        public event Action Initialized;
        public event Action Paused;
        public event Action Resumed;
        public event Action Exiting;

        public Game(IPlatform platform)
        {
            Platform = platform;
        }

        private IGameView _gameView;
        /// <summary>The platform's game view (a game without a platform has one of its own).</summary>
        public IGameView GameView => Platform?.GameView ?? (_gameView ?? (_gameView = new GameView()));
        /// <summary>The part of the scene the screen shows: the whole display.</summary>
        public RectangleF GetCurrentProjection() => new RectangleF(0, 0, GameView.CurrentDisplayMode.Width, GameView.CurrentDisplayMode.Height);

        protected virtual void Initialize() { }

        public void Run()
        {
            Initialize();
            IsInitialized = true;
            IsActive = true;
            if (Platform != null) Running = this;
            Initialized?.Invoke();
        }

        public virtual void Pause() { IsActive = false; Paused?.Invoke(); }
        public virtual void Resume() { IsActive = true; Resumed?.Invoke(); }

        public virtual void Exit()
        {
            if (IsExited) return;
            IsExited = true;
            IsActive = false;
            Exiting?.Invoke();
        }

        // Teardown with the activity: the game ends without asking the app to exit.
        public virtual void Dispose() { IsExited = true; IsActive = false; if (Running == this) Running = null; }
    }
}
