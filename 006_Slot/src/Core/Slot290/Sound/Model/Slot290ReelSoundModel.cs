/*
 * Holds the sound nodes for one reel sound setup and hands them out on request. It gives a random
 * stop sound, fixed start, win and speed-up sounds, and one anticipator sound per reel.
 */
using System.Collections.Generic;
using TelmeRia.Core.Sounds;
using JetBrains.Annotations;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot290.Sound.Model
{
    [UsedImplicitly]
    public class Slot290ReelSoundModel : IReelSoundModel
    {
        private readonly IList<SoundPlayerNode> _stopReelSounds;
        private readonly SoundPlayerNode _startSpin;
        private readonly SoundPlayerNode _win;
        private readonly IList<SoundPlayerNode> _anticipators;
        private readonly SoundPlayerNode _speedUp;

        public Slot290ReelSoundModel(
            IList<SoundPlayerNode> stopReelSounds,
            SoundPlayerNode startSpin,
            SoundPlayerNode win,
            IList<SoundPlayerNode> anticipators,
            SoundPlayerNode speedUp)
        {
            _stopReelSounds = stopReelSounds;
            _startSpin = startSpin;
            _win = win;
            _anticipators = anticipators;
            _speedUp = speedUp;
        }

        public SoundPlayerNode GetStopReelSound()
        {
            // Each stop picks a random entry from the list, so consecutive stops can sound
            // different.
            return _stopReelSounds.RandomElement();
        }

        public virtual SoundPlayerNode GetStartSpinSound()
        {
            return _startSpin;
        }

        public virtual SoundPlayerNode GetWinSound()
        {
            return _win;
        }

        public SoundPlayerNode GetAnticipatorSound(int reel, int anticipator)
        {
            // Looked up by reel only; reels past the end of the list get null. With three
            // anticipators, reel 2 gets the third one and reel 3 gets null.
            return _anticipators.Count <= reel ? null : _anticipators[reel];
        }

        public SoundPlayerNode GetReelAccelerationSound()
        {
            return _speedUp;
        }
    }
}
