using System.Collections.Generic;
using Monosyne.Scene.V3;
using TelmeRia.Core.Sounds;

namespace TelmeRia.Shared.Slot.Components.Sounds
{
    /// <summary>
    /// The reel sounds of a slot with several anticipators: each anticipator has its own sound per reel
    /// (the list is by anticipator, each dictionary by reel); the other sounds are the default model's.
    /// </summary>
    public class CustomAnticipatorsReelSoundModel : IReelSoundModel
    {
        protected readonly IReelSoundModel _defaultModel;
        private readonly List<Dictionary<int, SoundPlayerNode>> _anticipators;

        public CustomAnticipatorsReelSoundModel(IReelSoundModel defaultModel, List<Dictionary<int, SoundPlayerNode>> anticipators)
        {
            _defaultModel = defaultModel;
            _anticipators = anticipators ?? new List<Dictionary<int, SoundPlayerNode>>();
        }

        public virtual SoundPlayerNode GetStartSpinSound() => _defaultModel.GetStartSpinSound();

        public virtual SoundPlayerNode GetReelAccelerationSound() => _defaultModel.GetReelAccelerationSound();

        public virtual SoundPlayerNode GetStopReelSound() => _defaultModel.GetStopReelSound();

        public virtual SoundPlayerNode GetAnticipatorSound(int reel, int anticipator)
        {
            if (anticipator >= 0 && anticipator < _anticipators.Count &&
                _anticipators[anticipator].TryGetValue(reel, out var sound) && sound != null)
            {
                return sound;
            }

            return _defaultModel.GetAnticipatorSound(reel, anticipator);
        }

        public virtual SoundPlayerNode GetWinSound() => _defaultModel.GetWinSound();
    }
}
