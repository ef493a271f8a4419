/*
 * Lists the icon ids of the second base-game slot by role. This slot splits jackpots and sticky
 * icons into small and big sets, with a separate frame and moon id for each size. It also holds
 * the path of its icons file and a rule that swaps id 36 for 100 on smart fake reels. Several
 * lists are built from others, so if one id changes, its other lists may need the same change.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot2
{
    public class Slot280Slot2IconsConfig : ISlot280Slot2IconsConfig
    {
        public string IconsFileName { get; set; } = "slot/icons/slot2/icons.object";

        public IList<int> RegularIconsIds { get; set; } = new List<int>
        {
            38, 39, 40, 41, 42, 43, 44, 45, 46, 47,
        };

        /// <summary>
        /// The dimmed ids are 36 and 37 followed by all ten regular ids 38–47.
        /// </summary>
        public IList<int> DimmedIconsIds { get; set; } = new List<int>
        {
            36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47
        };

        public IList<int> BigIconsIds { get; set; } = new List<int>
        {
            64, 65, 66, 67, 68, 69, 70, 71, 72, 73, 74, 75, 76,
        };

        public IList<int> SuperIconsIds { get; set; } = new List<int>
        {
            100
        };

        public IList<int> ScatterIconsIds { get; set; } = new List<int>
        {
            36, 63, 100
        };

        public IList<int> LandedIconsIds { get; set; } = new List<int>
        {
            36, 63, 100
        };

        /// <summary>
        /// Cash covers the small ids 48–57 and 62 plus the big ids 64–73, which also appear in
        /// BigIconsIds.
        /// </summary>
        public IList<int> CashIconsIds { get; set; } = new List<int>
        {
            48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 62,
            64, 65, 66, 67, 68, 69, 70, 71, 72, 73
        };

        public IList<int> SmallJackpotIconsIds { get; set; } = new List<int>
        {
            58, 59, 60
        };

        public IList<int> BigJackpotIconsIds { get; set; } = new List<int>
        {
            74, 75, 76
        };

        /// <summary>
        /// Small sticky ids are the small cash ids 48–57 and 62 plus the small jackpots 58–60.
        /// </summary>
        public IList<int> SmallStickyIconsIds { get; set; } = new List<int>
        {
            48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 58, 59, 60, 62
        };

        /// <summary>
        /// Big sticky ids match BigIconsIds exactly: big cash 64–73 plus big jackpots 74–76.
        /// </summary>
        public IList<int> BigStickyIconsIds { get; set; } = new List<int>
        {
            64, 65, 66, 67, 68, 69, 70, 71, 72, 73, 74, 75, 76
        };

        public int EmptyIconId { get; set; } = 61;
        public int SmallStickyFrameIconId { get; set; } = 77;
        public int BigStickyFrameIconId { get; set; } = 90;

        public int SmallStickyMoonIconId { get; set; } = 78;

        public int BigStickyMoonIconId { get; set; } = 91;
        /// <summary>
        /// When smart fake reels are built, scatter 36 is swapped for super icon 100.
        /// </summary>
        public ISlot280IconsReplaceConfig IconsReplaceConfig { get; set; } = new Slot280IconsReplaceConfig(36, 100);
    }
}
