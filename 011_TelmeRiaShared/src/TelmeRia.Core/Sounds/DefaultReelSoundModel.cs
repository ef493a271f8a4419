using Monosyne.Scene.V3;

namespace TelmeRia.Core.Sounds
{
    /// <summary>
    /// The reel sounds of a spin: the start of the spin, the stop of a reel, the win, the anticipation of each reel
    /// (by reel) and the speed-up of the reels under anticipation.
    /// </summary>
    public class DefaultReelSoundModel : IReelSoundModel
    {
        private readonly SoundPlayerNode _reelStop;
        private readonly SoundPlayerNode _slotStart;
        private readonly SoundPlayerNode _win;
        private readonly SoundPlayerNode[] _anticipatorsSound;
        private readonly SoundPlayerNode _speedUp;

        public DefaultReelSoundModel(SoundPlayerNode reelStop, SoundPlayerNode slotStart, SoundPlayerNode win,
            SoundPlayerNode[] anticipatorsSound, SoundPlayerNode speedUp)
        {
            _reelStop = reelStop;
            _slotStart = slotStart;
            _win = win;
            _anticipatorsSound = anticipatorsSound ?? new SoundPlayerNode[0];
            _speedUp = speedUp;
        }

        public SoundPlayerNode GetStartSpinSound() => _slotStart;

        public SoundPlayerNode GetReelAccelerationSound() => _speedUp;

        public SoundPlayerNode GetStopReelSound() => _reelStop;

        public SoundPlayerNode GetAnticipatorSound(int reel, int anticipator) =>
            reel >= 0 && reel < _anticipatorsSound.Length ? _anticipatorsSound[reel] : null;

        public SoundPlayerNode GetWinSound() => _win;
    }
}
