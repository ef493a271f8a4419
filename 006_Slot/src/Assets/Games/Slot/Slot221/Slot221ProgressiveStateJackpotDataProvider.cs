/*
 * Bases the jackpot's bet value on the bet manager's feature value. When the win condition passes,
 * it triggers one jackpot win per unit of progress. It recalculates the item from each bet
 * change's count.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Jackpot.DataProviders;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using System;
using BetEvents = TelmeRia.Slot.Events.BetEvents;
namespace TelmeRia.Slot.Slot.Slot221
{
  public class Slot221ProgressiveStateJackpotDataProvider : ProgressiveStateJackpotDataProvider
  {
    protected override long BetValue => this.BetManager.FeatureValue;

    public Slot221ProgressiveStateJackpotDataProvider(
      IJackpotItem item,
      IEventAggregator eventAggregator,
      IResponseProvider<SpinResponse> responseProvider,
      SpinResponse startResponse,
      GameFeatureManager betManager,
      TelmeRia.Core.Conditions.ICondition<SpinResponse, int> isUpdateAllowed,
      TelmeRia.Core.Conditions.ICondition<ProgressiveState> winCondition)
      : base(item, eventAggregator, responseProvider, startResponse, betManager, isUpdateAllowed, winCondition, "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE")
    {
    }

    protected override void UpdateItem()
    {
      ProgressiveState progressiveState;
      // Nothing happens when the last response has no progressive state for this item's id, or
      // when the win condition rejects it.
      if (!this.LastResponse.TryGetProgressiveState(this.JackpotItem.Id, out progressiveState) || !this.WinCondition.IsSatisfied(progressiveState))
        return;
      // A currentProgress of 3 calls TriggerWin three times, and 0 or less calls it none.
      for (int index = 0; index < progressiveState.currentProgress; ++index)
        this.JackpotItem.TriggerWin();
    }

    /// <summary>
    /// The jackpot is recalculated from the message's Count converted to double.
    /// </summary>
    public override void Handle(BetEvents.BetChanged message) => this.JackpotItem.Recalculate((double) message.Count);
  }
}
