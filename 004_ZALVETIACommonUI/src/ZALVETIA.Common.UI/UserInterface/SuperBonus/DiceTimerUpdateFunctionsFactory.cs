using System;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    /// <summary>
    /// Makes the functions that show the time left of the super bonus dice panel: each first puts the panel's timer in
    /// its format (the state that shows the texts it writes), then writes the time into those texts.
    /// </summary>
    public static class DiceTimerUpdateFunctionsFactory
    {
        /// <summary>One or more days left: days and hours in one text, as "2d 05h".</summary>
        public static Action<TimeSpan> MakeUpdateDiceTimerDaysHoursFormatFunction(Action showFormat, BitmapTextNode daysHoursText)
        {
            return span =>
            {
                showFormat();
                daysHoursText.TextRenderer.Text = $"{span.Days}d {span.Hours:00}h";
            };
        }

        /// <summary>Less than a day left: hours, minutes and seconds, each in its own text, two digits.</summary>
        public static Action<TimeSpan> MakeUpdateDiceTimerHoursMinutesSecondsFormatFunction(Action showFormat, BitmapTextNode hoursText,
            BitmapTextNode minutesText, BitmapTextNode secondsText)
        {
            return span =>
            {
                showFormat();
                hoursText.TextRenderer.Text = ((int)span.TotalHours).ToString("00");
                minutesText.TextRenderer.Text = span.Minutes.ToString("00");
                secondsText.TextRenderer.Text = span.Seconds.ToString("00");
            };
        }
    }
}
