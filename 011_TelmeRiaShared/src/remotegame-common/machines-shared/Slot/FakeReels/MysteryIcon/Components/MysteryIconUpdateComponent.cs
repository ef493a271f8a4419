/*
 * Refreshes the fake reels through IFakeReelsController whenever the game state machine enters its
 * idle, begin-free-spins or make-request state. Handlers are attached in Initialize and detached
 * in Unsubscribe, so the two calls are meant to come in pairs.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;

namespace TelmeRia.Shared.Slot.FakeReels.MysteryIcon.Components
{
    public class MysteryIconUpdateComponent : SlotComponent
    {
        private readonly IFakeReelsController _fakeReelsController;

        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;

        public MysteryIconUpdateComponent(IFakeReelsController fakeReelsController, IGameStateMachine<SpinResponse> gameStateMachine)
        {
            _fakeReelsController = fakeReelsController;
            _gameStateMachine = gameStateMachine;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Each Initialize call adds the handler again, since event += does not check for an
            // existing subscription.
            _gameStateMachine.GetIdle().Entering += UpdateFakeReels;
            _gameStateMachine.GetBeginFreeSpins().Entering += UpdateFakeReels;
            _gameStateMachine.GetMakeRequest().Entering += UpdateFakeReels;
        }

        public override void Unsubscribe()
        {
            // The null check lets Unsubscribe run when the component was built without a state
            // machine.
            if(_gameStateMachine != null)
            {
                _gameStateMachine.GetMakeRequest().Entering -= UpdateFakeReels;
                _gameStateMachine.GetIdle().Entering -= UpdateFakeReels;
                _gameStateMachine.GetBeginFreeSpins().Entering -= UpdateFakeReels;
            }

            base.Unsubscribe();
        }

        private void UpdateFakeReels()
        {
            _fakeReelsController.UpdateFakeReels();
        }
    }
}
