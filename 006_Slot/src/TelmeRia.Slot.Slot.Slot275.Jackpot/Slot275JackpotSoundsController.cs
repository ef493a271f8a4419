/*
 * Plays two jackpot sounds, an icon sound and an anticipation sound. Each is found by node id in
 * the sound scene and extracted into a player on first use, so later plays reuse the same player.
 */
using System;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot275.Jackpot
{
    internal class Slot275JackpotSoundsController : ISlot275JackpotSoundsController
    {
        readonly Lazy<SoundPlayerNode> _iconSound;
        readonly Lazy<SoundPlayerNode> _antiSound;

        public Slot275JackpotSoundsController(ISlotSceneProvider scene)
        {
            _iconSound = new Lazy<SoundPlayerNode>(() => scene.SoundScene.FindById<AbstractNode>("icon_13_sound").ExtractSound());
            _antiSound = new Lazy<SoundPlayerNode>(() => scene.SoundScene.FindById<AbstractNode>("anticipationSound_0_4").ExtractSound());
        }

        public void PlayJackpotIconSound()
        {
            _iconSound.Value.Play();
        }

        public void PlayAnticipationSound()
        {
            _antiSound.Value.Play();
        }
    }
}
