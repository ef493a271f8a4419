/*
 * Adjusts the shared footer event sender for this slot. Win messages are not sent during free
 * spins, and decelerate messages are not sent while the IsAnyRsWithoutStart condition holds. A
 * stop message is sent on entering the end-of-re-spins state; that handler is added in Subscribe
 * and removed in Unsubscribe.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.SlotEventSenders;
using Monosyne.Events;

namespace TelmeRia.Slot.Slot.Slot409.Footer
{
  internal class Slot409FooterEventSenderComponent : FooterEventSenderComponent
  {
    private readonly IGameStateMachine<SpinResponse> _stateMachine;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly ICondition _isFreeSpins;
    private readonly ICondition _isAnyRsWithoutStart;

    public Slot409FooterEventSenderComponent(IConditionProvider conditionProvider, IGameStateMachine<SpinResponse> stateMachine,
      IResponseProvider<SpinResponse> responseProvider)
    {
      _isFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
      _stateMachine = stateMachine;
      _responseProvider = responseProvider;
      _isAnyRsWithoutStart = conditionProvider.GetCondition<ICondition>("IsAnyRsWithoutStart");
    }

    public override void Subscribe()
    {
      base.Subscribe();
      _stateMachine.GetEndOfReSpins().Entering += SendStopMessage;
      _stateMachine.GetFreeSpin().ParamedExited -= SendWinMessage;
    }
      
    public override void Unsubscribe()
    {
      base.Unsubscribe();
      _stateMachine.GetEndOfReSpins().Entering -= SendStopMessage;
    }

    protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
    {
      if (_isFreeSpins.IsSatisfied())
      {
        return;
      }
            
      base.SendWinMessage(current, previous);
    }

    protected override void SendDecelerateMessage()
    {
      if (_isAnyRsWithoutStart.IsSatisfied())
      {
        return;
      }

      base.SendDecelerateMessage();
    }
        
    /// <summary>
    /// Adapter with an event signature. It reads the current and previous responses from the
    /// provider and hands them to the override above, so the free-spin check still applies.
    /// </summary>
    private void SendWinMessage(Event e)
    {
      SendWinMessage(_responseProvider.Current, _responseProvider.Previous);
    }
  }
}
