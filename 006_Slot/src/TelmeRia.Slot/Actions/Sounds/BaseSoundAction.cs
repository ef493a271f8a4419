/*
 * Small interval actions that each act on one SoundPlayerNode: play once, play looped, stop, and
 * fade out then stop. All but the fade use a zero duration and return true from their first
 * Update, so they finish as soon as they run. Each one does nothing when its sound is null.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Actions.Sounds
{
    /// <summary>An action on one sound player.</summary>
    public abstract class BaseSoundAction : AbstractIntervalAction
    {
        protected readonly SoundPlayerNode Sound;

        protected BaseSoundAction(SoundPlayerNode sound, float durationInMilliseconds = 0) : base(durationInMilliseconds)
        {
            Sound = sound;
        }
    }

    /// <summary>Plays the sound once.</summary>
    public class PlaySoundAction : BaseSoundAction
    {
        public PlaySoundAction(SoundPlayerNode sound) : base(sound) { }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            // Looping is cleared before Play, so a player left looping by PlaySoundLoopedAction
            // plays only once.
            if (Sound != null) { Sound.Looping = false; Sound.Play(); }
            return true;
        }
    }

    /// <summary>Plays the sound in a loop (until a StopSoundAction).</summary>
    public class PlaySoundLoopedAction : BaseSoundAction
    {
        public PlaySoundLoopedAction(SoundPlayerNode sound) : base(sound) { }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            if (Sound != null) { Sound.Looping = true; Sound.Play(); }
            return true;
        }
    }

    /// <summary>Stops the sound.</summary>
    public class StopSoundAction : BaseSoundAction
    {
        public StopSoundAction(SoundPlayerNode sound) : base(sound) { }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            Sound?.Stop();
            return true;
        }
    }

    /// <summary>Lowers the sound's volume to nothing over the fade time, then stops it and gives back its volume.</summary>
    public class FadeStopSoundAction : BaseSoundAction
    {
        public const float DefaultFadeDuration = 300;
        /// <summary>
        /// The volume captured in Begin is restored after the stop, so the next play of the same
        /// player is not silent.
        /// </summary>
        private float _volume;

        public FadeStopSoundAction(SoundPlayerNode sound, float fadeDuration = DefaultFadeDuration) : base(sound, fadeDuration) { }

        public override void Begin()
        {
            base.Begin();
            _volume = Sound?.Volume ?? 1;
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            if (Sound == null) return true;
            // Ends early if the sound stopped by itself. Example: a captured volume of 0.8 at
            // Progress 0.25 gives 0.6; at Progress 1 the player is stopped and set back to 0.8.
            if (!Sound.IsPlaying || Progress >= 1)
            {
                Sound.Stop();
                Sound.Volume = _volume;
                return true;
            }
            Sound.Volume = _volume * (1 - Progress);
            return false;
        }
    }
}
