/*
 * Lists the icon ids of the first base-game slot, grouped by the role each id plays, along with
 * the path of its icons file and a rule that swaps id 1 for 28. The groups can overlap, so one id
 * may sit in several lists.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot1
{
    public class Slot280Slot1IconsConfig : ISlot280Slot1IconsConfig
    {
        public string IconsFileName { get; set; } = "slot/icons/slot1/icons.object";
        
        public IList<int> RegularIconsIds { get; set; } = new List<int>
        {
            3, 4, 5, 6, 7, 8, 9, 10, 11, 12,
        };

        public IList<int> SuperIconsIds { get; set; } = new List<int>
        {
            28
        };

        /// <summary>
        /// Id 28 is in both the super and scatter lists, and 1 and 28 also make up the landed list.
        /// </summary>
        public IList<int> ScatterIconsIds { get; set; } = new List<int>
        {
            1, 28
        };

        public IList<int> LandedIconsIds { get; set; } = new List<int>
        {
            1, 28
        };

        public IList<int> CashIconsIds { get; set; } = new List<int>
        {
            13, 14, 15, 16, 17, 18, 19, 20, 21, 22
        };

        public IList<int> JackpotIconsIds { get; set; } = new List<int>
        {
            23, 24, 25,
        };

        /// <summary>
        /// The sticky list is the cash ids 13–22 followed by the jackpot ids 23–25.
        /// </summary>
        public IList<int> StickyIconsIds { get; set; } = new List<int>
        {
            13, 14, 15, 16, 17, 18, 19, 20, 21, 22,
            23, 24, 25
        };
        
        public int EmptyIconId { get; set; } = 26;
        public int StickyFrameIconId { get; set; } = 27;
        public int StickyMoonIconId { get; set; } = 29;
        /// <summary>
        /// When smart fake reels are built, every 1 on a reel becomes 28.
        /// </summary>
        public ISlot280IconsReplaceConfig IconsReplaceConfig { get; set; } = new Slot280IconsReplaceConfig(1, 28);
    }
}
