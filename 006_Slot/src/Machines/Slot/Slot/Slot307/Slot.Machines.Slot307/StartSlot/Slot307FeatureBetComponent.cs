/*
 * Slot221 feature-bet behaviour with Slot307 rules. The bet indicator is enabled on stop only for
 * regular spins outside the mini game. The base free-spins-end handling is skipped during
 * autospins. When the start slot popup reports Opened, the bet selection popup is shown and the
 * footer returns to idle.
 */
using System;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot221.FeatureBet;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot307.StartSlot
{
  internal class Slot307FeatureBetComponent : Slot221FeatureBetComponent, IListener<StartSlotPopupEvents.Opened>
  {
    private readonly ISpinStopFooter _footer;
    private readonly IStageHolder _stageHolder;
    private readonly ISlotStateProvider _stateProvider;
    private ICondition _isMiniGame;
    public Slot307FeatureBetComponent(ISpinStopFooter footer, IStageHolder stageHolder, IConditionProvider conditionProvider, SlotPopupController popupController, ISlotUiControlFactory uiControlFactory, ISlotSceneProvider sceneProvider, ISlotStateProvider stateProvider, IMachineOpenPopupManager openPopupManager) : base(conditionProvider, popupController, uiControlFactory, sceneProvider, stageHolder, openPopupManager)
    {
      _footer = footer;
      _stageHolder = stageHolder;
      _stateProvider = stateProvider;
    }

    public override void Initialize()
    {
      base.Initialize();
      // Looked up after base.Initialize, through the base class's condition provider; the name
      // must match a registered condition.
      _isMiniGame = _conditionProvider.GetCondition<ICondition>("IsMiniGameWithProvider");
    }

    protected override void StopEntered()
    {
      // Replaces the base StopEntered without calling it, so EnableIndicator is the only step
      // here.
      if (RegularSpinCondition.IsSatisfied() && !_isMiniGame.IsSatisfied())
        EnableIndicator();
    }

    protected override void FreeSpinsEndHandle(End message)
    {
      // During autospins the whole base free-spins-end handling is skipped.
      if (_stateProvider.IsAutospins)
        return;

      base.FreeSpinsEndHandle(message);
    }

    /// <summary>
    /// Async void because it is an event listener. The selection popup is tied to the current
    /// stage's token, so leaving the stage cancels it.
    /// </summary>
    public async void Handle(StartSlotPopupEvents.Opened message)
    {
      try
      {
        await ShowBetSelectionPopup().WithCancellation(_stageHolder.CurrentStage.StageCancellationToken);
        // Reached only if the popup completes without cancellation.
        _footer.ToIdleSpin();
      }
      catch(OperationCanceledException)
      {
      }
    }
  }
}
