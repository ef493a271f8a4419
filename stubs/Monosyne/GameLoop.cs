// Stand-in for the Monosyne engine's Game, its engine part: the frame loop. The launcher calls Tick once a frame;
// that advances the game time and ticks the frame pulse (timers, per-frame handlers). The running game's pulse is
// the default frame pulse, the one timers and nodes made without a game or pulse run on. The platform part of Game
// (construction on a platform, Run, Pause/Resume, Exit) is in Platform/Game.cs.
using System;
using System.Threading.Tasks;

namespace Monosyne
{
    public partial class Game : IGame
    {
        private FramePulse _framePulse;
        /// <summary>The game of nodes that no game was given to: it runs on the default frame pulse.</summary>
        public static Game Default { get; } = new Game(null) { _framePulse = Monosyne.FramePulse.Default };
        /// <summary>The game on a platform (the running game) runs on the default frame pulse.</summary>
        public IFramePulse FramePulse => _framePulse ?? (_framePulse = Platform != null ? Monosyne.FramePulse.Default : new FramePulse());
        public GameTime GameTime { get; } = new GameTime();
        /// <summary>The time the game has run, over its frames.</summary>
        public TimeSpan TotalTime => GameTime.TotalTime;
        public Monosyne.Graphics.RenderContext RenderContext { get; } = new Monosyne.Graphics.RenderContext();

        /// <summary>One frame of the given length.</summary>
        public void Tick(TimeSpan elapsed)
        {
            GameTime.ElapsedTime = elapsed;
            GameTime.TotalTime += elapsed;
            ((FramePulse)FramePulse).Tick((float)elapsed.TotalMilliseconds);
        }

        /// <summary>Completes on the next frame (at once while no frame loop runs).</summary>
        public Task NextFrameActionPass => ((FramePulse)FramePulse).NextFrameAsync();

        /// <summary>Runs the action on the next frame.</summary>
        public void ExecuteOnNextFrame(System.Action action) => NextFrameActionPass.ContinueWith(_ => action(), TaskContinuationOptions.ExecuteSynchronously);
    }
}
