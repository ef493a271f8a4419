/*
 * Answers whether the spin responses begin, resume, end or are within a frenzy. It combines the
 * presence of FRENZY_MODE in the previous and current responses with a local state that frenzy
 * events keep up to date. The handlers only overwrite _frenzyStateType, so each answer depends on
 * which events were delivered before the query. The provider subscribes on construction and
 * unsubscribes on Dispose.
 */
using System;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Data;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Events;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.State;

public class FrenzyCountdownStateProvider : IListener<FrenzyStartedEvent>, IListener<FrenzyExpiredEvent>,
    IListener<FrenzyCreatedEvent>, IListener<FrenzyCompletedEvent>,
    IFrenzyStateProvider, IDisposable
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IResponseProvider<SpinResponse> _responseProvider;

    /// <summary>
    /// Holds the enum's default value until the first frenzy event arrives; each later event simply
    /// replaces it.
    /// </summary>
    private FrenzyStateType _frenzyStateType;

    public FrenzyCountdownStateProvider(
        IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider)
    {
        _eventAggregator = eventAggregator;
        _responseProvider = responseProvider;
        _eventAggregator.AddListener(this);
    }

    public bool IsFrenzyStart()
    {
        var beforeFrenzy = _responseProvider.Previous?.IsFeatureExists("FRENZY_MODE") ?? false;
        var afterFrenzy = _responseProvider.Current?.IsFeatureExists("FRENZY_MODE") ?? false;
        var stateComplete = _frenzyStateType is FrenzyStateType.Unknown or FrenzyStateType.Completed;
        // A start needs FRENZY_MODE in the current response, and either no FRENZY_MODE before or a
        // local state of Unknown or Completed. For example, a new frenzy right after a completed
        // one still counts as a start.
        return (!beforeFrenzy || stateComplete) && afterFrenzy;
    }

    /// <summary>
    /// Recovery means there is no previous response yet and the current response already holds
    /// FRENZY_MODE.
    /// </summary>
    public bool IsFrenzyRecovery()
    {
        return _responseProvider.Previous == null
               && (_responseProvider.Current?.IsFeatureExists("FRENZY_MODE") ?? false);
    }
    
    public bool IsFrenzyEnd()
    {
        var beforeFrenzy =
            _responseProvider.Previous?.IsFeatureExists("FRENZY_MODE") ?? false;
        var afterFrenzy = _responseProvider.Current!.IsFeatureExists("FRENZY_MODE");
        var frenzyStateEnd =
            _responseProvider.Current.TryGetFeatureValue("FRENZY_MODE",
                r => r.GetFrenzyFeatureInfo().TimerStatus,
                out var timerStatus) && timerStatus == "FINISHED";
        var expired = _frenzyStateType == FrenzyStateType.Expired;
        var stateComplete = frenzyStateEnd || expired;
        // An end needs FRENZY_MODE now and either FRENZY_MODE before or no previous response. It
        // also needs a FINISHED timer status from the server or a locally received expiry event.
        return (beforeFrenzy || _responseProvider.Previous == null) && afterFrenzy && stateComplete;
    }
    
    /// <summary>
    /// Created and Restored do not count here, so this stays false until FrenzyStartedEvent has
    /// been handled.
    /// </summary>
    public bool IsFrenzy() => _responseProvider.Current?.IsFeatureExists("FRENZY_MODE") == true
                              && (_frenzyStateType is FrenzyStateType.InProgress or FrenzyStateType.Expired);

    public void Handle(FrenzyStartedEvent message)
    {
        _frenzyStateType = FrenzyStateType.InProgress;
    }

    public void Handle(FrenzyExpiredEvent message)
    {
        _frenzyStateType = FrenzyStateType.Expired;
    }

    public void Handle(FrenzyCreatedEvent message)
    {
        // Restored and freshly created frenzies are told apart through the event's IsRestored
        // flag.
        _frenzyStateType = message.IsRestored ? FrenzyStateType.Restored : FrenzyStateType.Created;
    }

    public void Handle(FrenzyCompletedEvent message)
    {
        _frenzyStateType = FrenzyStateType.Completed;
    }

    public void Dispose()
    {
        _eventAggregator.RemoveListener(this);
    }
}
