/*
 * Adds an auto-spin loop sound on top of the base free-spin sound handling, keeping the two from
 * overlapping. Free spins silence the auto-spin sound before the base starts its own, and leaving
 * the end-of-free-spins state restarts it only while auto-spins are still on.
 */
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.SlotCommon
{
	internal class AlternativeAutoSpinsSoundComponent : AlternativeFreeSpinsBgSoundComponent
	{
		protected ControlNode _autoSpinSound;
		protected readonly SlotStateListenerComponent _stateListener;
		private readonly string _autoSpinSoundName;

		public AlternativeAutoSpinsSoundComponent(SlotStateListenerComponent stateListener, string freeSpinSoundName,
			string autoSpinSoundName) : base(stateListener, freeSpinSoundName)
		{
			_stateListener = stateListener;
			_autoSpinSoundName = autoSpinSoundName;
		}

		public override void Initialize()
		{
			base.Initialize();
			// Looked up after base.Initialize, by the name given to the constructor.
			_autoSpinSound = MachineEnvironment.SoundsScene.BfSearch<ControlNode>(_autoSpinSoundName);
		}

		protected override void OnStartFreeSpins(SpinResponse spinResponse)
		{
			StopAutoSpinSound();
			base.OnStartFreeSpins(spinResponse);
		}

		protected override void EndOfFreeSpinsOnExited()
		{
			// The base method is not called, so any exit handling it has is replaced here.
			if (_stateListener.IsAutoSpins)
				PlayAutoSpinSound();
		}

		protected override void PlayAutoSpinSound()
		{
			// Stopping first makes play restart the sound instead of stacking on one already
			// playing.
			_autoSpinSound.PostStateMachineEvent(_stopSoundState);
			_autoSpinSound.PostStateMachineEvent(_playSoundState);
		}

		protected override void StopAutoSpinSound()
		{
			_autoSpinSound.PostStateMachineEvent(_stopSoundState);
		}
	}
}
