/*
 * Rotates among several reel-start spin sounds. The component loads the indexed REEL_SPIN sounds
 * into an NSoundsReelSoundModel. Each time the game enters its MakeRequest state outside autospins
 * and free spins, the model advances to the next sound, so manual spins cycle through them.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.SoundsComponents;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.SlotCommon
{
	internal class NReelSpinSoundComponent : SpinSoundModelsComponent
	{
		private readonly int _regularSoundsCount;
		private NSoundsReelSoundModel? _soundModel;

		public NReelSpinSoundComponent(int soundsCount) : base("_1")
		{
			_regularSoundsCount = soundsCount;
		}

		private void MakeRequestOnEntering()
		{
			if (!MachineEnvironment.SlotState.IsAutospins &&
			    !MachineEnvironment.SlotState.IsFreespins)
			{
				_soundModel!.SwitchSound();
			}
		}

		protected override IReelSoundModel CreateRegularSoundModel(SoundPlayerNode reelStop, SoundPlayerNode slotStart, SoundPlayerNode win,
			SoundPlayerNode[] anticipatorsSound, SoundPlayerNode speedUp)
		{
			var startSpin = new List<SoundPlayerNode>();
			
			for (int i = 0; i < _regularSoundsCount; i++)
			{
				// Looks up nodes named REEL_SPIN followed by _0, _1 and so on up to soundsCount -
				// 1. A node whose sound extracts to null is skipped, but the node itself must
				// exist.
				var sound = _soundsScene!.BfSearch<ContainerNode>(REEL_SPIN + "_" + i)!.ExtractSound();
				if(sound != null)
					startSpin.Add(sound);
			}
			
			_soundModel = new NSoundsReelSoundModel(stopReel: reelStop, startSpin: startSpin, win: win, anticipators: anticipatorsSound, 
				speedUp: speedUp, defaultStart: startSpin.First());
			return _soundModel;
		}

		public override void Subscribe() => GameStateMachine.MakeRequest.Entering += MakeRequestOnEntering;

		public override void Unsubscribe() => GameStateMachine.MakeRequest.Entering -= MakeRequestOnEntering;
	}

	internal class NSoundsReelSoundModel : DefaultReelSoundModel
	{
		private readonly SoundPlayerNode[] _startSpin;
		/// <summary>
		/// Starts at 0, the first start sound.
		/// </summary>
		private int _index;

		public NSoundsReelSoundModel(SoundPlayerNode stopReel, IEnumerable<SoundPlayerNode> startSpin, 
			SoundPlayerNode win, IList<SoundPlayerNode> anticipators, SoundPlayerNode speedUp, SoundPlayerNode defaultStart)
			: base(stopReel, defaultStart, win, anticipators, speedUp)
		{
			_startSpin = startSpin.ToArray();
		}

		/// <summary>
		/// An index outside the array falls back to the base default start sound.
		/// </summary>
		public override SoundPlayerNode GetStartSpinSound() => _index < 0 || _index >= _startSpin.Length 
			? base.GetStartSpinSound()
			: _startSpin[_index];

		public void SwitchSound()
		{
			// Stops the sound just used, then advances; with 3 sounds the index runs 0, 1, 2, 0.
			GetStartSpinSound().Stop();
			_index = (_index + 1) % _startSpin.Length;
		}
	}
}
