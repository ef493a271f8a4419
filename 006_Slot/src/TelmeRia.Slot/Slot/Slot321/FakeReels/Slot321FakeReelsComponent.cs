/*
 * Slot component that holds the game state machine and the fake reels controller; its OnTriggered
 * handler ignores the event's data and asks the controller to update the fake reels.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Components;
using Monosyne.Events;

namespace TelmeRia.Slot.Slot.Slot321.FakeReels;

public class Slot321FakeReelsComponent : SlotComponent
{
    private readonly IGameStateMachine<SpinResponse> _stateMachine;
    private readonly IFakeReelsController _fakeReelsController;

    public Slot321FakeReelsComponent(IGameStateMachine<SpinResponse> stateMachine,
        IFakeReelsController fakeReelsController) {
        _stateMachine = stateMachine;
        _fakeReelsController = fakeReelsController;
    }

    private void OnTriggered(Event obj) => _fakeReelsController.UpdateFakeReels();
}
