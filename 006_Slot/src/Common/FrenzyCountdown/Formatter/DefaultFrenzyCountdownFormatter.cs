/*
 * Turns a remaining duration into display text using the configured format, passing minutes then
 * seconds.
 */
using System;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Config;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Formatter
{
    public class DefaultFrenzyCountdownFormatter : IFrenzyCountdownFormatter
    {
        private readonly IFrenzyCountdownConfig _frenzyCountdownConfig;
        
        public DefaultFrenzyCountdownFormatter(IFrenzyCountdownConfig frenzyCountdownConfig)
        {
            _frenzyCountdownConfig = frenzyCountdownConfig;
        }
        
        /// <summary>
        /// Only the Minutes and Seconds components are used, so hours drop out: 1:02:05 with the
        /// default format gives 02:05.
        /// </summary>
        public string GetFormattedDuration(TimeSpan timeSpan) => 
            string.Format(_frenzyCountdownConfig.CountdownTimerFormat, timeSpan.Minutes, timeSpan.Seconds);
    }
}
