/*
 * Refreshes the fake reels each time the game state machine leaves its make-request state, so the
 * strips carry the current mystery icon instead of its placeholder. Initialize subscribes the
 * handler and Unsubscribe detaches the same handler.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot355.Features.FakeReels
{
    /// <summary>
    /// Update fake reels after spin - so it contains proper MFR icon.
    /// </summary>
    public class Slot355MysteryIconUpdateAfterSpinComponent : SlotComponent
    {
        private readonly IFakeReelsController _fakeReelsController;
        private readonly TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> _gameStateMachine;

        public Slot355MysteryIconUpdateAfterSpinComponent(IFakeReelsController fakeReelsController,
            TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> gameStateMachine)
        {
            _fakeReelsController = fakeReelsController;
            _gameStateMachine = gameStateMachine;
        }

        public override void Initialize()
        {
            base.Initialize();
            // The before-spin component handles Entering on this same state. Within one request
            // its clean-up therefore runs first, and this update follows when the state exits.
            _gameStateMachine.GetMakeRequest().Exited += UpdateFakeReels;
        }

        public override void Unsubscribe()
        {
            // The null check lets Unsubscribe run even when no state machine was supplied.
            if (_gameStateMachine != null)
            {
                _gameStateMachine.GetMakeRequest().Exited -= UpdateFakeReels;
            }
            base.Unsubscribe();
        }

        private void UpdateFakeReels() => _fakeReelsController.UpdateFakeReels();
    }
}
