/*
 * Lists jackpot reward entries, each with an integer jackpot id, a type string and an amount as a
 * double.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Jackpot
{
    public class JackpotRewardMaasDto
    {
        public IList<JackpotRewardItemMaasDto> RewardData { get; set; }
    }

    public class JackpotRewardItemMaasDto
    {
        public int JackpotId { get; set; }
        public string Type { get; set; }
        public double Amount { get; set; }
    }
}
