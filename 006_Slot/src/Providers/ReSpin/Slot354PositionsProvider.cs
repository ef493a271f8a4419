/*
 * Parses sticky-icon position strings into points and wraps them in a sticky-icons model.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot354.Providers.ReSpin
{
    public class Slot354PositionsProvider : ISlot354PositionsProvider
    {
        public Slot354NewStickyIconsModel Convert(List<string> stickyIconsList)
        {
            var convertedList = new List<Point>();
            
            foreach (var stringPosition in stickyIconsList)
            {
                // Each entry needs at least three underscore-separated parts, and the first part
                // is ignored, so "p_2_3" becomes Point(2, 3). Fewer parts throw
                // IndexOutOfRangeException, and non-numeric parts throw FormatException.
                var splitedString = stringPosition.Split('_');
                var reelIndex = int.Parse(splitedString[1]);
                var iconIndex = int.Parse(splitedString[2]);
                
                convertedList.Add(new Point(reelIndex, iconIndex));
            }
            
            return new Slot354NewStickyIconsModel(convertedList);
        }
    }
}
