/*
 * Configuration that pairs a reel size with the list of reel indexes it covers.
 */
using Monosyne;
using System.Collections.Generic;

namespace TelmeRia.Slot.Components.LockItLink.Config
{
    public class RectFakeReelItem
    {
        public Size ReelSize { get; set; }
        public IList<int> Reels { get; set; }
    }
}
