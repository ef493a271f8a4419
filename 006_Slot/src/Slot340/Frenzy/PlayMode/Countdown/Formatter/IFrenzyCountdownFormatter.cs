/*
 * Declares formatting of a TimeSpan into the frenzy countdown text.
 */
using System;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Formatter;

public interface IFrenzyCountdownFormatter
{
    string GetFormattedDuration(TimeSpan timeSpan);
}
