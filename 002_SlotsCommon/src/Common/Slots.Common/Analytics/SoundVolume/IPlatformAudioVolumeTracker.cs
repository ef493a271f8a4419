/*
 * Returns the platform's current audio volume level as a float.
 */
namespace Slots.Common.Analytics.SoundVolume
{
    public interface IPlatformAudioVolumeTracker
    {
        float GetCurrentVolumeLevel();
    }
}
