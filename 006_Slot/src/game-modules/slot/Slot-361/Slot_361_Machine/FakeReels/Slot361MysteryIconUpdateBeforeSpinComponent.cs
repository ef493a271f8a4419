/*
 * Re-randomizes mystery icons on the fake reels whenever the game state machine enters idle,
 * begin-free-spins or make-request, by calling the controller's before-spin update. Initialize
 * adds the handler to those three states' Entering events, and Unsubscribe removes it. Calling
 * Initialize twice without Unsubscribe would run the update twice on each entry.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot361.FakeReels
{
    public class Slot361MysteryIconUpdateBeforeSpinComponent : SlotComponent
    {
        private readonly Slot361MysteryIconFakeReelsController _fakeReelsController;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        
        public Slot361MysteryIconUpdateBeforeSpinComponent(Slot361MysteryIconFakeReelsController fakeReelsController,
            IGameStateMachine<SpinResponse> gameStateMachine)
        {
            _fakeReelsController = fakeReelsController;
            _gameStateMachine = gameStateMachine;
        }
        
        public override void Initialize()
        {
            base.Initialize();
            _gameStateMachine.GetIdle().Entering += UpdateFakeReels;
            _gameStateMachine.GetBeginFreeSpins().Entering += UpdateFakeReels;
            _gameStateMachine.GetMakeRequest().Entering += UpdateFakeReels;
        }

        public override void Unsubscribe()
        {
            // The null check lets Unsubscribe run without a state machine, and base.Unsubscribe
            // runs either way.
            if (_gameStateMachine != null)
            {
                _gameStateMachine.GetIdle().Entering -= UpdateFakeReels;
                _gameStateMachine.GetBeginFreeSpins().Entering -= UpdateFakeReels;
                _gameStateMachine.GetMakeRequest().Entering -= UpdateFakeReels;
            }

            base.Unsubscribe();
        }
        
        private void UpdateFakeReels()
        {
            _fakeReelsController.UpdateFakeReelsBeforeSpin();
        }
    }
}
