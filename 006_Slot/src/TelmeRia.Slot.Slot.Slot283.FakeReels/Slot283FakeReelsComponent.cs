/*
 * A Slot283 slot component that holds the game state machine and the fake reels controller. Its
 * OnTriggered handler ignores the event it receives and asks the controller to update the fake
 * reels.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Components;
using Monosyne.Events;

namespace TelmeRia.Slot.Slot.Slot283.FakeReels;

public class Slot283FakeReelsComponent : SlotComponent
{
    private readonly IGameStateMachine<SpinResponse> _stateMachine;
    private readonly IFakeReelsController _fakeReelsController;
    
    public Slot283FakeReelsComponent(IGameStateMachine<SpinResponse> stateMachine, IFakeReelsController fakeReelsController)
    {
        _stateMachine         = stateMachine;
        _fakeReelsController  = fakeReelsController;
    }

    private void OnTriggered(Event obj)
    {
        _fakeReelsController.UpdateFakeReels();
    }
}
