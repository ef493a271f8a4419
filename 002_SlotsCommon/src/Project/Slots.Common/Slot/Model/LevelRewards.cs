/*
 * Holds a level reward's coin amount, bound to the JSON key rewardCointAmount.
 */
using Newtonsoft.Json;

namespace Slots.Common.Slot.Model
{
    public class LevelRewards
    {
        [JsonProperty("rewardCointAmount")]
        public long rewardCointAmount { get; set; }
    }
}
