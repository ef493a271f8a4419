using Monosyne.Scene.V3;

namespace TelmeRia.Core.Sounds
{
    /// <summary>The sounds of the reels in one mode: spin start, reel acceleration and stop, anticipation and win.</summary>
    public interface IReelSoundModel
    {
        SoundPlayerNode GetStartSpinSound();
        SoundPlayerNode GetReelAccelerationSound();
        SoundPlayerNode GetStopReelSound();
        SoundPlayerNode GetAnticipatorSound(int reel, int anticipator);
        SoundPlayerNode GetWinSound();
    }
}
