/*
 * Holds the outcome of a scratch pick as four lists of 64-bit values: coin rewards, multipliers,
 * and the coin rewards and multipliers marked missing.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.ScratchService.DTO
{
    public class ScratchPickResponse
    {
        public IList<long> CoinRewards { get; set; }

        public IList<long> Multipliers { get; set; }

        public IList<long> MissingCoinRewards { get; set; }

        public IList<long> MissingMultipliers { get; set; }
    }
}
