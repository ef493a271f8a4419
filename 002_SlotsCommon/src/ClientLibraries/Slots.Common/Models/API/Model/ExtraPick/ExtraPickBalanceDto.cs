/*
 * Per-type pick balances: each item gives an integer amount for an ExtraPicksType and an optional
 * cap that is null when not supplied.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.ExtraPick
{
    public class ExtraPickBalanceDto
    {
        public IEnumerable<ExtraPicksBalanceItem> PickBalances { get; set; }
    }

    public class ExtraPicksBalanceItem
    {
        public ExtraPicksType Type { get; set; }
        public int Amount { get; set; }
        public int? Cap { get; set; }
    }
}
