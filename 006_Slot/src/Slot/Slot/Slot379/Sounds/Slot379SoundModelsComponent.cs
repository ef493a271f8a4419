/*
 * Builds the reel sound models for regular and free spins identically, replacing the slot-start
 * sound passed in with the "reels_spin_1" sound from the sounds scene. Every other sound is passed
 * through unchanged.
 */
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SoundsComponents;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot379.Sounds
{
	internal class Slot379SoundModelsComponent : MultiEngineSoundModelsComponent
	{
		protected override IReelSoundModel CreateRegularSoundModel(SoundPlayerNode reelStop, SoundPlayerNode slotStart, SoundPlayerNode win, SoundPlayerNode[] anticipatorsSound, SoundPlayerNode speedUp)
		{
			return new DefaultReelSoundModel(reelStop, GetSlotStartSound(), win, anticipatorsSound, speedUp);
		}

		protected override IReelSoundModel CreateFreeSpinsSoundModel(SoundPlayerNode reelStop, SoundPlayerNode slotStart, SoundPlayerNode win, SoundPlayerNode[] anticipatorsSound, SoundPlayerNode speedUp)
		{
			return new DefaultReelSoundModel(reelStop, GetSlotStartSound(), win, anticipatorsSound, speedUp);
		}

		private SoundPlayerNode GetSlotStartSound()
		{
			// The scene lookup runs again on each call rather than being cached, so the node must
			// exist whenever a model is created.
			return _soundsScene.FindById<ControlNode>("reels_spin_1").ExtractSound();
		}
	}
}
