/*
 * Builds the regular and the free-spin reel sound models. Both use the same model type and the
 * same set of stop-click sounds found in the sound scene.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot290.Sound.Model;
using TelmeRia.Slot.SoundsComponents;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot290.Sound.Component
{
    internal class Slot290SoundModelsComponent : MultiEngineSoundModelsComponent
    {
        protected override IReelSoundModel CreateRegularSoundModel(
            SoundPlayerNode reelStop,
            SoundPlayerNode slotStart,
            SoundPlayerNode win,
            SoundPlayerNode[] anticipatorsSound, 
            SoundPlayerNode speedUp)
        {
            // The reelStop argument is not passed on. The stop sounds come from GetStopSounds
            // instead, so a random click plays on each stop.
            return new Slot290ReelSoundModel(GetStopSounds(), slotStart, win, anticipatorsSound, speedUp);
        }

        protected override IReelSoundModel CreateFreeSpinsSoundModel(
            SoundPlayerNode reelStop,
            SoundPlayerNode slotStart,
            SoundPlayerNode win,
            SoundPlayerNode[] anticipatorsSound, 
            SoundPlayerNode speedUp)
        {
            // Same construction as the regular model, so both modes sound alike at reel stop.
            return new Slot290ReelSoundModel(GetStopSounds(), slotStart, win, anticipatorsSound, speedUp);
        }

        private IList<SoundPlayerNode> GetStopSounds()
        {
            // Finds the nodes matching "stop_click_{0}" with argument 0 and extracts each node's
            // sound. A new list is built per call, so the two models do not share one list.
            return _soundsScene.FindAllByPattern<AbstractNode>("stop_click_{0}", 0).Select(n => n.ExtractSound()).ToList();
        }
    }
}
