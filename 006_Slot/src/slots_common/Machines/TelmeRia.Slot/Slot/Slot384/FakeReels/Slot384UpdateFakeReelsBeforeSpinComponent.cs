/*
 * Refreshes the fake reels before each spin by calling the controller's UpdateFakeReelsBeforeSpin
 * whenever the game state machine enters Idle or MakeRequest.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot384.FakeReels
{
    public class Slot384UpdateFakeReelsBeforeSpinComponent : SlotComponent
    {
        private readonly ISlot384FakeReelsController _fakeReelsController;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;

        public Slot384UpdateFakeReelsBeforeSpinComponent(
            ISlot384FakeReelsController fakeReelsController,
            IGameStateMachine<SpinResponse> gameStateMachine)
        {
            _fakeReelsController = fakeReelsController;
            _gameStateMachine = gameStateMachine;
        }

        public override void Initialize()
        {
            base.Initialize();

            // Both states trigger the update, so the strips follow the current response while idle
            // and again as a spin request starts.
            _gameStateMachine.GetIdle().Entering += UpdateFakeReels;
            _gameStateMachine.GetMakeRequest().Entering += UpdateFakeReels;
        }

        public override void Unsubscribe()
        {
            // Guards against a missing state machine. Handlers are removed from the same two
            // states they were added to.
            if (_gameStateMachine != null)
            {
                _gameStateMachine.GetMakeRequest().Entering -= UpdateFakeReels;
                _gameStateMachine.GetIdle().Entering -= UpdateFakeReels;
            }
            
            base.Unsubscribe();
        }

        private void UpdateFakeReels()
        {
            _fakeReelsController.UpdateFakeReelsBeforeSpin();
        }
    }
}
