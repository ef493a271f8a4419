/*
 * Lists the icon ids of the fourth base-game slot, which uses a separate chip file for its cash
 * icons. It also holds the jackpot and fireworks ids and a rule that swaps id 131 for 234 on smart
 * fake reels. The cash ids come from a range and are reused inside the landed list.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot4
{
    public class Slot280Slot4IconsConfig : ISlot280Slot4IconsConfig
    {
        public string IconsFileName { get; set; } = "slot/icons/slot4/icons.object";
        public string CashIconFileName { get; set; } = "slot/icons/slot4/chip.object";

        public IList<int> RegularIconsIds { get; set; } = new List<int>
        {
            133, 134, 135, 136, 137, 138, 139, 140, 141,
        };

        public IList<int> SuperIconsIds { get; set; } = new List<int>
        {
            234
        };

        public IList<int> ScatterIconsIds { get; set; } = new List<int>
        {
            131, 234
        };

        /// <summary>
        /// Landed ids are the cash ids from the range, followed by scatters 131 and 234 and then
        /// the jackpots 144–146.
        /// </summary>
        public IList<int> LandedIconsIds { get; set; } = new Range(150, 233).ToList()
            .Concat(new List<int>
            {
                131, 234, 144, 145, 146
            }).ToList();

        public IList<int> JackpotIconsIds { get; set; } = new List<int>
        {
            144, 145, 146,
        };

        public IList<int> FireworksIconsIds { get; set; } = new List<int>
        {
            147, 148, 149
        };

        /// <summary>
        /// This builds its own list from the same range, so changing one list does not change the
        /// landed list.
        /// </summary>
        public IList<int> CashIconsIds { get; set; } = new Range(150, 233).ToList();

        public int EmptyIconId { get; set; } = 143;
        /// <summary>
        /// Smart fake reels replace scatter 131 with super icon 234.
        /// </summary>
        public ISlot280IconsReplaceConfig IconsReplaceConfig { get; set; } = new Slot280IconsReplaceConfig(131, 234);
    }
}
