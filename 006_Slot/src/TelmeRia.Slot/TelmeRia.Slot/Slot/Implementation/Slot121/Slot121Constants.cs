/*
 * Slot121 constants: the total win start text and animation duration, the video holder name, the
 * scatter icon index and the big icon ids.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot121
{
    public static class Slot121Constants
    {
        public const string TotalWinStartValue = "0";
        public const string BigVideoHolder = "stack_anim_pos";
        public const int TotalWinDuration = 1000;
        public const int ScatterIconIndex = 0;
        /// <summary>
        /// Returned by Slot121BigIconIdProvider, so only these ids pass the big icon limitation
        /// decorator.
        /// </summary>
        public static readonly IReadOnlyList<int> BigIcons = new List<int> { 2, 3, 4, 5, 12, 13, 14 };
    }
}
