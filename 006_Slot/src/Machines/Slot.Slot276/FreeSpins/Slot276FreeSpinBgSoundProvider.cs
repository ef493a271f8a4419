/*
 * Holds the scene node with id free_spins_bg and starts or stops its background sound by posting
 * the sound or stop_sound state-machine event. The node is looked up lazily on first use, so the
 * scene need not exist when the provider is built.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot276.FreeSpins
{
    internal class Slot276FreeSpinBgSoundProvider
    {
        private readonly Lazy<AbstractNode> _soundHolder;

        public Slot276FreeSpinBgSoundProvider(ISlotSceneProvider slotSceneProvider)
        {
            _soundHolder = new Lazy<AbstractNode>(() => slotSceneProvider.SlotScene.FindById<AbstractNode>("free_spins_bg"));
        }

        public void PlayFSSoundBg()
        {
            _soundHolder.Value.PostStateMachineEvent("sound");
        }
        
        public void StopFSSoundBg()
        {
            _soundHolder.Value.PostStateMachineEvent("stop_sound");
        }
    }
}
