/*
 * Shows frames after each request. When the state machine exits MakeRequest, the component runs
 * the positioned item controller with the current stage's cancellation token. Combined with the
 * clear component, frames added here remain until the state machine exits Stop.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot280.Frame.Components;

public class Slot280ShowFramesComponent : SlotComponent
{
    private readonly IGameStateMachine<SpinResponse> _stateMachine;
    private readonly Slot280PositionedItemController _positionedItemController;
    private readonly IStageHolder _stageHolder;
    
    public Slot280ShowFramesComponent(IGameStateMachine<SpinResponse> stateMachine,
        Slot280PositionedItemController positionedItemController,
        IStageHolder stageHolder)
    {
        _stateMachine = stateMachine;
        _positionedItemController = positionedItemController;
        _stageHolder = stageHolder;
    }

    public override void Subscribe()
    {
        base.Subscribe();
        _stateMachine.GetMakeRequest().Exited += OnMakeRequestExited;
    }

    public override void Unsubscribe()
    {
        _stateMachine.GetMakeRequest().Exited -= OnMakeRequestExited;
        base.Unsubscribe();
    }

    /// <summary>
    /// The handler is async void because it is an event handler. Only OperationCanceledException is
    /// absorbed, so a cancelled stage ends the show quietly.
    /// </summary>
    private async void OnMakeRequestExited()
    {
        try
        {
            // The token is taken from the stage that is current when MakeRequest exits, which ties
            // the frame creation to that stage.
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            await _positionedItemController.ShowAsync(token);
        }
        catch (OperationCanceledException)
        {
        }
    }
}
