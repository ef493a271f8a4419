/*
 * Holds an empty movement controller type and the animation controller for the walking
 * anticipator. The animation controller switches an anticipator to its super free spin state and
 * plays or stops the anticipationStart sound.
 */
using System;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Slot.Slot.Slot379.Configs;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.WalkingFrame.StickyIcon;
using TelmeRia.Slot.Slot.Slot379.Model;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using XLog;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.WalkingFrame
{
    public class Slot379ReelsAreaMovementController
    {
    }

    public class Slot379WalkingIconAnimationController
    {
        private readonly Lazy<SoundPlayerNode> _anticipatorSound;

        public Slot379WalkingIconAnimationController(ISlotSceneProvider slotSceneProvider)
        {
            // The sound node is looked up in the sound scene lazily, on the first play or stop,
            // and the same node is reused for every later call.
            _anticipatorSound = new Lazy<SoundPlayerNode>(() => slotSceneProvider.SoundScene.FindById<ControlNode>("anticipationStart").ExtractSound());
        }

        public void PlaySuperFreeSpinAnticipation(Slot379StickyAnticipatorUiControl anticipator)
        {
            anticipator.ShowSuperFreeSpinModeState();
            _anticipatorSound.Value.Play();
        }

        public void StopSuperFreeSpinAnticipationSound()
        {
            _anticipatorSound.Value.Stop();
        }
    }
}
