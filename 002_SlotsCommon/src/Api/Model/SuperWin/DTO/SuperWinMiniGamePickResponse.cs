/*
 * Pick response listing possible option values and a result holding a bundle id and rewarded SKUs
 * as BenefitInfo entries.
 */
using Slots.Common.API.Model.Reward;
using System.Collections.Generic;

namespace Slots.Common.API.Model.SuperWin.DTO
{
    public class SuperWinMiniGamePickResponse
    {
        public List<long> PossibleOptions { get; set; }
        public PickResult PickResult { get; set; }
    }

    public class PickResult
    {
        public int BundleId { get; set; }
        public List<BenefitInfo> RewardedSkus { get; set; }
    }
}
