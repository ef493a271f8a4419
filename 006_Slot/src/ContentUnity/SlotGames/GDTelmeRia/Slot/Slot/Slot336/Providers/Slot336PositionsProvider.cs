/*
 * Turns a list of underscore-separated position strings into a sticky-icons model holding one
 * reel/row point per entry, in input order.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Providers.StartGame;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot336.Providers
{
    public class Slot336PositionsProvider : ISlot336PositionsProvider
    {
        public Slot336NewStickyIconsModel Convert(List<string> stickyIconsList)
        {
            var positions = new List<Point>();

            foreach (var pos in stickyIconsList)
            {
                // Each entry is split on '_', and the second and third parts become reel and row,
                // so "a_2_1" gives Point(2, 1) and the first part is ignored; an entry with fewer
                // than three parts, or with non-numeric parts, makes the parse throw, and an empty
                // list gives a model with no points.
                var posSplit = pos.Split('_');
                var reel = int.Parse(posSplit[1]);
                var row = int.Parse(posSplit[2]);

                positions.Add(new Point(reel, row));
            }

            return new Slot336NewStickyIconsModel(positions);
        }
    }
}
