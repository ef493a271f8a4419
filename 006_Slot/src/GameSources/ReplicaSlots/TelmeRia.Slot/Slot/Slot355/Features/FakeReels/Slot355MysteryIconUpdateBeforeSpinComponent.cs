/*
 * Clears the mystery placeholder from the fake reels whenever the game enters idle, the start of
 * free spins or the make-request state. Each placeholder is replaced with ordinary icons from the
 * same strip. The component calls the concrete controller's before-spin update, and Unsubscribe
 * removes the handler from the same three states.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot355.Features.FakeReels
{
    /// <summary>
    /// Updates fake reels before spin and remove mystery icon
    /// </summary>
    public class Slot355MysteryIconUpdateBeforeSpinComponent : SlotComponent
    {
        private readonly Slot355MultiEngineFakeReelsController _fakeReelsController;
        private readonly TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> _gameStateMachine;

        public Slot355MysteryIconUpdateBeforeSpinComponent(Slot355MultiEngineFakeReelsController fakeReelsController,
            TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> gameStateMachine)
        {
            _fakeReelsController = fakeReelsController;
            _gameStateMachine = gameStateMachine;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Fake reels are initialized in different states.
            _gameStateMachine.GetIdle().Entering += UpdateFakeReels;
            _gameStateMachine.GetBeginFreeSpins().Entering += UpdateFakeReels;
            // Entering make-request fires before the after-spin component's Exited handler on that
            // state. Each request therefore first removes the placeholder and then, on exit, puts
            // in the mystery icon, and each pass starts again from fresh copies taken from the
            // provider.
            _gameStateMachine.GetMakeRequest().Entering += UpdateFakeReels;
        }

        public override void Unsubscribe()
        {
            if (_gameStateMachine != null)
            {
                _gameStateMachine.GetMakeRequest().Entering -= UpdateFakeReels;
                _gameStateMachine.GetIdle().Entering -= UpdateFakeReels;
                _gameStateMachine.GetBeginFreeSpins().Entering -= UpdateFakeReels;
            }
            base.Unsubscribe();
        }

        private void UpdateFakeReels() => _fakeReelsController.UpdateFakeReelsBeforeSpin();
    }
}
