using System;

namespace Slots.Common.Utils
{
    /// <summary>
    /// Tracks the game's pause/resume flow: when it was paused and resumed, and, when a pause lasted longer
    /// than the reload time, the resume counts as a reload of the game.
    /// </summary>
    public class PauseResumeController : IPauseResumeController
    {
        private TimeSpan _reloadTimeAfterPause = TimeSpan.MaxValue;
        private DateTime _pausedAt = DateTime.MinValue;

        public DateTime LastTimeGameReloaded { get; private set; } = DateTime.MinValue;

        public DateTime LastTimeGameResumed { get; private set; } = DateTime.MinValue;

        public bool IsGamePaused { get; private set; }

        public void Initialize(TimeSpan reloadTimeAfterPause)
        {
            _reloadTimeAfterPause = reloadTimeAfterPause;
        }

        public void GamePaused()
        {
            IsGamePaused = true;
            _pausedAt = DateTime.Now;
        }

        public void GameResumed()
        {
            var now = DateTime.Now;
            if (IsGamePaused && now - _pausedAt >= _reloadTimeAfterPause)
            {
                LastTimeGameReloaded = now;
            }

            IsGamePaused = false;
            LastTimeGameResumed = now;
        }
    }
}
