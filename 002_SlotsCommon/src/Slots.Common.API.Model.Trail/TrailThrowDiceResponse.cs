/*
 * Dice-throw result from TrailGameApi.GetTrailThrowDice: the rolled number, a finished flag, the
 * spot type and the reward entries. Multiplier and SkuData are typed object, so readers must check
 * their runtime type.
 */
using System.Collections.Generic;
using Slots.Common.PaymentsV2;

namespace Slots.Common.API.Model.Trail
{
    public class TrailThrowDiceResponse
    {
        public int DiceNum { get; set; }
        public bool Finished { get; set; }
        public string SpotType { get; set; }
        public IEnumerable<ThrowRewardInfo> RewardInfo { get; set; }
    }

    public class ThrowRewardInfo
    {
        public object Multiplier { get; set; }
        public string RewardResult { get; set; }
        public object SkuData { get; set; }
        public SkuId SkuId { get; set; }
        public string Status { get; set; }
    }
}
