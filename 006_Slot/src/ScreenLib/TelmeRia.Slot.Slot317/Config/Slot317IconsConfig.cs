/*
 * Icon id groups for the main reels, with scatter id 1 and empty id 15; AllStickyIconsIds is
 * derived once from two of the other lists.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot317.Config
{
    internal class Slot317IconsConfig
    {
        public IList<int> AllStickyIconsIds { get; set; }

        public int ScatterIconId { get; set; } = 1;

        public IList<int> RegularIconsIds { get; set; } = new List<int> 
        { 3, 4, 5, 6, 7, 8, 9, 10, 11 };

        public IList<int> FakeStickyIconsIds { get; set; } = new List<int>
        {
            12, 13, 14
        };

        public IList<int> StickyIconsIds { get; set; } = new List<int>
        {
            16, 17, 18, 19, 20, 21, 22, 23
        };

        public IList<int> StickyJackpotIconsIds { get; set; } = new List<int>
        {
            24, 25, 26
        };

        public int EmptyIconId { get; set; } = 15;

        public Slot317IconsConfig()
        {
            // Property initializers run before this body, so both source lists exist here. The
            // result is a new list of ids 16–26, and later changes to either source list do not
            // reach it.
            AllStickyIconsIds = StickyIconsIds.Concat(StickyJackpotIconsIds).ToList();
        }
    }
}
