/*
 * Wraps the blast board extra pick balance as a sequence of ExtraPicksBalanceItem entries.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.ExtraPick;

namespace Slots.Common.API.Model.BlastBoard
{
    public class BlastBoardExtraPickBalance
    {
        public IEnumerable<ExtraPicksBalanceItem> PickBalances { get; set; }
    }
}
