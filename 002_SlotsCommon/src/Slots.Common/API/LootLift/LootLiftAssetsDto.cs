/*
 * Carries LootLift reward asset entries, ordered under RewardPriorities.
 */
using System.Collections.Generic;
using Slots.Common.API.LootLift;

namespace Slots.Common.API
{
    public class LootLiftAssetsDto
    {
        public IEnumerable<LootLiftRewardAssetsDto> RewardPriorities { get; set; }
    }
}
