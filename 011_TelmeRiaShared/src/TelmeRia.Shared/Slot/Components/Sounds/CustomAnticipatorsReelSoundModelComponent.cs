/*
 * Builds the regular and free spins reel sound models as the base builds them, then wraps each in
 * a CustomAnticipatorsReelSoundModel. The wrapper's per-reel anticipator sounds come from sound
 * nodes named by anticipator and reel index. Each model gets its own list from a fresh scan of the
 * sounds scene.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SoundsComponents;

namespace TelmeRia.Shared.Slot.Components.Sounds
{
    /// <summary>
    /// The spin sound models of a slot whose anticipators sound differently: the sounds of anticipator N on reel R
    /// are "anticipationSound_N_R" of the slot's sounds scene (anticipator 0 is the default model's).
    /// </summary>
    internal class CustomAnticipatorsReelSoundModelComponent : SpinSoundModelsComponent
    {
        private const string ANTICIPATOR_REEL = "anticipationSound_{0}_{1}";
        /// <summary>
        /// Only reels 0 to 15 are looked up; a sound for a higher reel is never found.
        /// </summary>
        private const int MAX_REELS = 16;

        protected override IReelSoundModel CreateRegularSoundModel(SoundPlayerNode reelStop, SoundPlayerNode slotStart, SoundPlayerNode win, SoundPlayerNode[] anticipatorsSound, SoundPlayerNode speedUp) =>
            new CustomAnticipatorsReelSoundModel(base.CreateRegularSoundModel(reelStop, slotStart, win, anticipatorsSound, speedUp), CreateAnticipators());

        protected override IReelSoundModel CreateFreeSpinsSoundModel(SoundPlayerNode reelStop, SoundPlayerNode slotStart, SoundPlayerNode win, SoundPlayerNode[] anticipatorsSound, SoundPlayerNode speedUp) =>
            new CustomAnticipatorsReelSoundModel(base.CreateFreeSpinsSoundModel(reelStop, slotStart, win, anticipatorsSound, speedUp), CreateAnticipators());

        protected List<Dictionary<int, SoundPlayerNode>> CreateAnticipators()
        {
            var anticipators = new List<Dictionary<int, SoundPlayerNode>>();
            // Scans anticipators 0, 1, 2 and so on, stopping at the first one with no sound on any
            // reel. For example, with nodes for anticipators 0 and 2 only, the list holds just
            // anticipator 0.
            for (var anticipator = 0; ; anticipator++)
            {
                var sounds = new Dictionary<int, SoundPlayerNode>();
                for (var reel = 0; reel < MAX_REELS; reel++)
                {
                    var sound = _soundsScene.FindById<AbstractNode>(string.Format(ANTICIPATOR_REEL, anticipator, reel))?.ExtractSound();
                    if (sound != null)
                        sounds[reel] = sound;
                }

                if (sounds.Count == 0)
                    return anticipators;

                anticipators.Add(sounds);
            }
        }
    }
}
