/*
 * Removes every frame from all mode containers each time the state machine exits the Stop state.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot280.Frame.Components;

internal class Slot280ClearFramesComponent : SlotComponent
{
    private readonly IGameStateMachine<SpinResponse> _stateMachine;
    private readonly Slot280EnhancedFrameContainer _frameContainer;

    public Slot280ClearFramesComponent(IGameStateMachine<SpinResponse> stateMachine,
        Slot280EnhancedFrameContainer frameContainer)
    {
        _stateMachine = stateMachine;
        _frameContainer = frameContainer;
    }

    public override void Subscribe()
    {
        base.Subscribe();
        // Subscribe and Unsubscribe mirror each other. Without the matching removal, the handler
        // would go on clearing frames after the component is unsubscribed.
        _stateMachine.GetStop().Exited += OnGetStopExited;
    }

    public override void Unsubscribe()
    {
        _stateMachine.GetStop().Exited -= OnGetStopExited;
        base.Unsubscribe();
    }
    
    private void OnGetStopExited()
    {
        _frameContainer.ClearAll();
    }
}
