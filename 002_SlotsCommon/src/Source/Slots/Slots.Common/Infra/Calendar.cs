/*
 * Tracks a date chosen on month, day and year reels and keeps the day valid for the month. Every
 * finished scroll or scroll-to on any reel rereads the values and pulls the day back if needed.
 * Dispose unhooks the handlers and also disposes the three reels.
 */
using System;
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace Slots.Common.Infra
{
    public class Calendar : IDisposable
    {
        readonly ReelScrollNode _monthReel;
        readonly ReelScrollNode _dayReel;
        readonly ReelScrollNode _yearReel;

        int _currentMonth;
        int _currentDay;
        int _currentYear;

        /// <summary>
        /// The DateTime constructor throws if the three values do not form a real date.
        /// </summary>
        public DateTime SelectedDateTime => new DateTime(_currentYear, _currentMonth, _currentDay);

        public Calendar(ReelScrollNode monthReel, ReelScrollNode dayReel, ReelScrollNode yearReel)
        {
            _monthReel = monthReel;
            _dayReel = dayReel;
            _yearReel = yearReel;

            UpdateValues();

            _monthReel.ScrollBehaviour.ScrollFinished += ValidateDay;
            _dayReel.ScrollBehaviour.ScrollFinished += ValidateDay;
            _yearReel.ScrollBehaviour.ScrollFinished += ValidateDay;
            _monthReel.ScrollToBehaviour.ScrollFinished += ValidateDay;
            _dayReel.ScrollToBehaviour.ScrollFinished += ValidateDay;
            _yearReel.ScrollToBehaviour.ScrollFinished += ValidateDay;
        }

        void ValidateDay()
        {
            UpdateValues();

            // For example, day 31 in month 4 gives DaysInMonth 30, so the day reel scrolls to
            // index 29. This relies on day reel index i showing day i+1.
            int daysInMonths = DateTime.DaysInMonth(_currentYear, _currentMonth);
            if (_currentDay > daysInMonths)
            {
                _dayReel.ScrollTo(daysInMonths - 1);
                _currentDay = daysInMonths;
            }
        }

        void UpdateValues()
        {
            // The month comes from the reel index, so month entries must be in calendar order
            // starting at January. The day and year names must parse as integers, or Convert
            // throws.
            _currentMonth = Convert.ToInt32(_monthReel.Content.ActiveIndex + 1);
            _currentDay = Convert.ToInt32(_dayReel.SelectedName);
            _currentYear = Convert.ToInt32(_yearReel.SelectedName);
        }

        public void Dispose()
        {
            _monthReel.ScrollBehaviour.ScrollFinished -= ValidateDay;
            _dayReel.ScrollBehaviour.ScrollFinished -= ValidateDay;
            _yearReel.ScrollBehaviour.ScrollFinished -= ValidateDay;
            _monthReel.ScrollToBehaviour.ScrollFinished -= ValidateDay;
            _dayReel.ScrollToBehaviour.ScrollFinished -= ValidateDay;
            _yearReel.ScrollToBehaviour.ScrollFinished -= ValidateDay;
            ((GameComponent)_monthReel).Dispose();
            ((GameComponent)_dayReel).Dispose();
            ((GameComponent)_yearReel).Dispose();
        }
    }
}
