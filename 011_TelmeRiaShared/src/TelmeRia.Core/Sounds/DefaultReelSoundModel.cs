using System.Collections.Generic;
using System.Linq;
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
            IList<SoundPlayerNode> anticipatorsSound, SoundPlayerNode speedUp)
        {
            _reelStop = reelStop;
            _slotStart = slotStart;
            _win = win;
            _anticipatorsSound = anticipatorsSound?.ToArray() ?? new SoundPlayerNode[0];
            _speedUp = speedUp;
        }

        public virtual SoundPlayerNode GetStartSpinSound() => _slotStart;

        public virtual SoundPlayerNode GetReelAccelerationSound() => _speedUp;

        public virtual SoundPlayerNode GetStopReelSound() => _reelStop;

        public virtual SoundPlayerNode GetAnticipatorSound(int reel, int anticipator) =>
            reel >= 0 && reel < _anticipatorsSound.Length ? _anticipatorsSound[reel] : null;

        public virtual SoundPlayerNode GetWinSound() => _win;
    }
}
