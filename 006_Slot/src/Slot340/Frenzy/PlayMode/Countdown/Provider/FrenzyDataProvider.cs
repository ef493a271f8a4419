/*
 * Reads the frenzy feature of the current spin response and turns it into a countdown duration and
 * a typed timer state. Both methods break into an attached debugger and then throw when the
 * feature is missing.
 */
using System;
using System.Diagnostics;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Provider;

public class FrenzyDataProvider : IFrenzyDataProvider
{
    private readonly IResponseProvider<SpinResponse> _responseProvider;

    public FrenzyDataProvider(
        IResponseProvider<SpinResponse> responseProvider)
    {
        _responseProvider = responseProvider;
    }

    public TimeSpan GetCountdown()
    {
        var feature  = _responseProvider.Current.GetFrenzyFeatureInfo();
        if (feature == null)
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
            throw new Exception("FrenzyDataProvider - missing frenzy feature");
        }
        
        // RemainingTime is taken as milliseconds, and a value of 0 falls back to 120000 ms, which
        // is two minutes.
        var remainingTimerInMs = feature.RemainingTime != 0 ? feature.RemainingTime : 120000;
        // For example, a RemainingTime of 90500 becomes 1 minute 30.5 seconds.
        return new TimeSpan(0, 0, 0, 0, remainingTimerInMs);
    }

    public FrenzyFeatureStateEnum GetState()
    {
        var frenzyFeature  = _responseProvider.Current.GetFrenzyFeatureInfo();
        if (frenzyFeature == null)
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
            throw new Exception("FrenzyDataProvider - missing frenzy feature status");
        }

        // Only these exact upper-case strings are mapped. Any other text, including other casing
        // or null, yields UNKNOWN.
        return frenzyFeature.TimerStatus switch
        {
            "TRIGGERED" => FrenzyFeatureStateEnum.TRIGGERED,
            "ACTIVATED" => FrenzyFeatureStateEnum.ACTIVATED,
            "FINISHED" => FrenzyFeatureStateEnum.FINISHED,
            _ => FrenzyFeatureStateEnum.UNKNOWN
        };
    }
}
