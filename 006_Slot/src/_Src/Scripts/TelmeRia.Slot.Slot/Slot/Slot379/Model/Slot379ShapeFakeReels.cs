/*
 * Links a shape name to a list of fake-reel entries.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot379.Model
{
    public class Slot379ShapeFakeReels
    {
        public string                             Shape  { get; set; }
        public List<Slot379PrizeWheelFakeReel> Reels { get; set; }
    }
}
