/*
 * Refreshes the fake reels each time the state machine leaves its make-request state. Subscribe
 * and Unsubscribe attach and detach the same handler on the same state event, so they must be
 * called in pairs. A missing Unsubscribe keeps the handler firing after the component is gone, and
 * a second Subscribe makes each exit refresh the reels twice.
 */
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot311.FakeReels.Component
{
    public class Slot311FakeReelsMakeRequestUpdateComponent : SlotComponent
    {
        private readonly IFakeReelsController _fakeReelsController;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot311FakeReelsMakeRequestUpdateComponent(IFakeReelsController fakeReelsController, IGameStateMachine<SpinResponse> stateMachine)
        {
            _fakeReelsController = fakeReelsController;
            _stateMachine = stateMachine;
        }
        
        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetMakeRequest().Exited += OnMakeRequest;
        }

        public override void Unsubscribe()
        {
            // Detaches before base.Unsubscribe runs, which mirrors Subscribe's order in reverse.
            _stateMachine.GetMakeRequest().Exited -= OnMakeRequest;
            base.Unsubscribe();
        }

        private void OnMakeRequest()
        {
            _fakeReelsController.UpdateFakeReels();
        }
    }
}
