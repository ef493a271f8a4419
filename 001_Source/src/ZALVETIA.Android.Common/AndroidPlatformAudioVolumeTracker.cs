/*
 * Reads the music stream's current and maximum volume from the system audio service on each call
 * and returns their ratio.
 */
using Android.Content;
using Android.Media;

using Slots.Common.Analytics.SoundVolume;

namespace ZALVETIA.Android.Common
{
    /// <summary>
    /// The device's media volume, as a level from 0 to 1.
    /// </summary>
    public class AndroidPlatformAudioVolumeTracker : IPlatformAudioVolumeTracker
    {
        private readonly AudioManager _audioManager;
        public AndroidPlatformAudioVolumeTracker(Context context)
        {
            _audioManager = (AudioManager)context.GetSystemService(Context.AudioService);
        }

        public float GetCurrentVolumeLevel()
        {
            var max = _audioManager.GetStreamMaxVolume(Stream.Music);
            // A maximum of 0 gives 0 instead of a division by zero; a volume of 7 of 15 gives
            // about 0.47.
            return max > 0 ? (float)_audioManager.GetStreamVolume(Stream.Music) / max : 0f;
        }
    }
}
