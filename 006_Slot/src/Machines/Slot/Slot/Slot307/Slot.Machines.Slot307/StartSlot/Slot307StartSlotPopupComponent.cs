/*
 * Shows the start slot popup once the state machine goes from init to idle, if the validator
 * allows it for the current start-game response.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot307.StartSlot
{
  public class Slot307StartSlotPopupComponent : SlotComponent
  {
    private readonly IStageHolder _stageHolder;
    private readonly IStartGameResponseProvider _startGameResponseProvider;
    private readonly IStartSlotPopupController _startSlotController;
    private readonly IGameStateMachine<SpinResponse> _stateMachine;
    private readonly IStartSlotPopupValidator _validator;
    public Slot307StartSlotPopupComponent(IStartSlotPopupController startSlotController, IStartSlotPopupValidator validator, IGameStateMachine<SpinResponse> gameStateMachine, IStartGameResponseProvider startGameResponseProvider, IStageHolder stageHolder)
    {
      _startSlotController = startSlotController;
      _validator = validator;
      _stateMachine = gameStateMachine;
      _startGameResponseProvider = startGameResponseProvider;
      _stageHolder = stageHolder;
    }

    public override void Subscribe()
    {
      base.Subscribe();
      // Unsubscribe removes the same handler before calling the base, mirroring this order.
      _stateMachine.GetInitToIdle().Triggered += PreparePopup;
    }

    public override void Unsubscribe()
    {
      _stateMachine.GetInitToIdle().Triggered -= PreparePopup;
      base.Unsubscribe();
    }

    private Task ShowPopupAsync()
    {
      // The popup is bound to the current stage's cancellation token.
      return _startSlotController.ShowPopupAsync(_stageHolder.CurrentStage.StageCancellationToken);
    }

    /// <summary>
    /// This is async void because it is an event handler, so the caller doesn't wait for it. Only
    /// cancellation is caught; any other exception escapes the handler.
    /// </summary>
    private async void PreparePopup(Monosyne.Events.Event obj)
    {
      // The validator is asked again on every trigger, with the latest start-game response.
      if (!_validator.IsEnable(_startGameResponseProvider.Current))
        return;

      try
      {
        await ShowPopupAsync();
      }
      catch(OperationCanceledException)
      {
      }
    }
  }
}
