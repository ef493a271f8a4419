/*
 * Wraps a list of grid positions as passed. The property has a public setter, so the list can be
 * replaced.
 */
using System.Collections.Generic;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot367.Model
{
    public class Slot367NewStickyIconsModel
    {
        public Slot367NewStickyIconsModel(List<Point> positions)
        {
            Positions = positions;
        }

        public List<Point> Positions { get; set; }
    }
}
