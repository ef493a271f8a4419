/*
 * Refreshes the fake reels each time the state machine enters the idle or the make-request state,
 * and hands the work to the fake reels controller.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot409.FakeReels;

public class Slot409FakeReelsComponent : SlotComponent
{
    private readonly IGameStateMachine<SpinResponse> _stateMachine;
    private readonly IFakeReelsController _fakeReelsController;

    public Slot409FakeReelsComponent(IGameStateMachine<SpinResponse> stateMachine, IFakeReelsController fakeReelsController)
    {
        _stateMachine = stateMachine;
        _fakeReelsController = fakeReelsController;
    }

    public override void Initialize()
    {
        base.Initialize();

        // Because both states are subscribed, the reels refresh on entering make-request as well
        // as on returning to idle.
        _stateMachine.GetIdle().Entering += UpdateFakeReels;
        _stateMachine.GetMakeRequest().Entering += UpdateFakeReels;
    }

    public override void Unsubscribe()
    {
        // The same method group must be detached from both states, or the state machine keeps
        // calling this component after teardown.
        _stateMachine.GetIdle().Entering -= UpdateFakeReels;
        _stateMachine.GetMakeRequest().Entering -= UpdateFakeReels;

        base.Unsubscribe();
    }

    private void UpdateFakeReels()
    {
        _fakeReelsController.UpdateFakeReels();
    }
}
