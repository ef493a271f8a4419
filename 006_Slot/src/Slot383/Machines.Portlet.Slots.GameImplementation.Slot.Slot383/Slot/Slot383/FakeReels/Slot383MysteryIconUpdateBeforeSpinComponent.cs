/*
 * Refreshes the fake reels whenever the state machine enters the idle, begin-free-spins or
 * make-request state, replacing mystery icons with random regular icons. Initialize attaches the
 * handler to those three states, and Unsubscribe detaches the same three. The null check in
 * Unsubscribe guards against a state machine that was passed in as null.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot383.FakeReels
{
	public class Slot383MysteryIconUpdateBeforeSpinComponent : SlotComponent
	{
		private readonly ISlot383FakeReelsController _fakeReelsController;
		private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
  
		public Slot383MysteryIconUpdateBeforeSpinComponent(ISlot383FakeReelsController fakeReelsController, IGameStateMachine<SpinResponse> gameStateMachine)
		{
			_fakeReelsController = fakeReelsController;
			_gameStateMachine = gameStateMachine;
		}

		public override void Initialize()
		{
			base.Initialize();

			_gameStateMachine.GetIdle<SpinResponse>()
				.Entering += UpdateFakeReels;

			_gameStateMachine.GetBeginFreeSpins<SpinResponse>()
				.Entering += UpdateFakeReels;

			_gameStateMachine.GetMakeRequest<SpinResponse>()
				.Entering += UpdateFakeReels;
		}

		public override void Unsubscribe()
		{
			if (_gameStateMachine != null)
			{
				_gameStateMachine.GetMakeRequest<SpinResponse>()
					.Entering -= UpdateFakeReels;

				_gameStateMachine.GetIdle<SpinResponse>()
					.Entering -= UpdateFakeReels;

				_gameStateMachine.GetBeginFreeSpins<SpinResponse>()
					.Entering -= UpdateFakeReels;
			}

			base.Unsubscribe();
		}

		/// <summary>
		/// Always takes the before-spin path, which ignores any spin response and randomizes
		/// mystery icons.
		/// </summary>
		private void UpdateFakeReels()
		{
			_fakeReelsController.UpdateFakeReelsBeforeSpin();
		}
	}
}
