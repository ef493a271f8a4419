/*
 * Frenzy feature states, with UNKNOWN as the zero default, and a provider of the countdown
 * TimeSpan and the current state.
 */
using System;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Provider;

public enum FrenzyFeatureStateEnum
{
    UNKNOWN,
    TRIGGERED,
    ACTIVATED,
    FINISHED
}

public interface IFrenzyDataProvider
{
    TimeSpan GetCountdown();

    FrenzyFeatureStateEnum GetState();
}
