namespace Slots.Common.Utils
{
    using System;

    /// <summary>
    /// This class tracks Pause/Resume flow, and determines if client should be reloaded.
    /// </summary>
    public interface IPauseResumeController
    {
        DateTime LastTimeGameReloaded { get; }

        DateTime LastTimeGameResumed { get; }

        void Initialize(TimeSpan reloadTimeAfterPause);

        void GamePaused();

        void GameResumed();

        bool IsGamePaused { get; }
    }
}
