/*
 * One winning line from a spin: line id, icons, win amount, stacked multiplier, icon count in row,
 * and wild, scatter and bonus flags.
 */
using System.Collections.Generic;

namespace Slots.Common.Plugin.Model
{
    [FluorineFx.Mapping.RpcObject("com.telrania.casino.videoslots.messages.WinLineResult")]
    public class WinLineResult
    {
        public bool wild { get; set; }
        public bool scatter { get; set; }
        public List<int> icons { get; set; }
        public bool bonus { get; set; }
        public int lineId { get; set; }
        public long winAmount { get; set; }
        public int stackedMultiplier { get; set; }
        public int iconsCountInRow { get; set; }
    }
}
