/*
 * Parses underscore-separated sticky-icon keys into grid points and wraps them in a
 * new-sticky-icons model.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot367.Providers.Respins
{
    public class Slot367PositionsProvider : ISlot367PositionsProvider
    {
        public Slot367NewStickyIconsModel Convert(List<string> stickyIconsList)
        {
            var result = new List<Point>();
            foreach (var icon in stickyIconsList)
            {
                //Sample: "105_2_0";
                string[] keyArr = icon.Split('_');
                // Segment 1 is X and segment 2 is Y, so the sample gives (2,0). A short or
                // non-numeric key throws, and so does a null list.
                int positionX = int.Parse(keyArr[1]);
                int positionY = int.Parse(keyArr[2]);
                result.Add(new Point(positionX, positionY));
            }
            
            return new Slot367NewStickyIconsModel(result);
        }
    }
}
