/*
 * Refreshes the multi-engine fake reels before a spin. When the game state machine enters the
 * idle, begin-free-spins or make-request state, the component asks the fake reels controller to
 * update. Initialize must run first to attach these handlers. Unsubscribe detaches the same three
 * handlers and then calls the base.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot377.FakeReels
{
    public class Slot377MysteryIconUpdateBeforeSpinComponent : SlotComponent
    {
        private readonly ISlot377MultiEngineFakeReelsController _fakeReelsController;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;

        public Slot377MysteryIconUpdateBeforeSpinComponent(
            ISlot377MultiEngineFakeReelsController fakeReelsController,
            IGameStateMachine<SpinResponse> gameStateMachine
        )
        {
            _fakeReelsController = fakeReelsController;
            _gameStateMachine = gameStateMachine;
        }

        public override void Initialize()
        {
            base.Initialize();

            // Subscribing to three states means UpdateFakeReelsBeforeSpin can run more than once
            // in one spin cycle, for example on make-request and again on returning to idle.
            _gameStateMachine.GetIdle().Entering += UpdateFakeReels;
            _gameStateMachine.GetBeginFreeSpins().Entering += UpdateFakeReels;
            _gameStateMachine.GetMakeRequest().Entering += UpdateFakeReels;
        }

        public override void Unsubscribe()
        {
            // The null check lets Unsubscribe run even without a state machine, and
            // base.Unsubscribe runs in either case.
            if (_gameStateMachine != null)
            {
                _gameStateMachine.GetMakeRequest().Entering -= UpdateFakeReels;
                _gameStateMachine.GetIdle().Entering -= UpdateFakeReels;
                _gameStateMachine.GetBeginFreeSpins().Entering -= UpdateFakeReels;
            }

            base.Unsubscribe();
        }

        private void UpdateFakeReels()
        {
            _fakeReelsController.UpdateFakeReelsBeforeSpin();
        }
    }
}
