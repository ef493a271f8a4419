/*
 * Plays the given sound node when anticipation starts and stops it when anticipation ends.
 */
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.Anticipation.ReelAnticipator
{
    public class AccelerateSoundReelAnticipator: IReelAnticipator
    {
        private readonly SoundPlayerNode _anticipationSound;

        public AccelerateSoundReelAnticipator(SoundPlayerNode anticipationSound)
        {
            _anticipationSound = anticipationSound;
        }

        public void StartAnticipation()
        {
            _anticipationSound.Play();
        }

        public void EndAnticipation()
        {
            // Stop is called with no check that Play ran first, since the class keeps no state.
            _anticipationSound.Stop();
        }
    }
}
