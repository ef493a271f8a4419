/*
 * Wakes the paused game state machine when the frenzy countdown expires. The listener subscribes
 * itself to the event aggregator when constructed and must be disposed to unsubscribe.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Events;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown;

public class FrenzyCountdownTimerExpiredController : IListener<FrenzyExpiredEvent>, IDisposable
{
    private readonly IEventAggregator _eventAggregator;
    private readonly ISpinStopFooter _footer;
    private readonly IGameStateMachine<SpinResponse> _stateMachine;

    public FrenzyCountdownTimerExpiredController(
        IEventAggregator eventAggregator,
        ISpinStopFooter footer,
        IGameStateMachine<SpinResponse> stateMachine)
    {
        _eventAggregator = eventAggregator;
        _footer = footer;
        _stateMachine = stateMachine;
        _eventAggregator.AddListener(this);
    }

    public void Handle(FrenzyExpiredEvent message)
    {
        // Expiry is ignored unless the active state is the one named "IdleFrenzy". In any other
        // state the event changes nothing.
        if (!_stateMachine.ActiveStateIs("IdleFrenzy"))
        {
            return;
        }

        // The footer is switched to its busy-spin form before Resume, so the state machine's next
        // steps run with the footer already set.
        _footer.ToBusySpin();
        _stateMachine.Resume();
    }
    
    public void Dispose()
    {
        _eventAggregator.RemoveListener(this);
    }
}
