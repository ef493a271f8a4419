/*
 * Request and response shapes for fetching accumulative bonuses. The request carries the requested
 * type ids in one string field, and the response lists one BonusResponse per bonus type, each
 * nesting a reward, a timer and an interval. RewardResponse extends BenefitInfo with multipliers
 * and an estimated amount. MultiplierResponse is shared by both the reward and the timer, so a
 * change to it affects both. These types hold values only and compute nothing.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.AccumulativeBonus
{
    public class BonusesRequest
    {
        public string bonusTypeIds;
    }
    
    public class BonusesResponse
    {
        public IEnumerable<BonusResponse> Bonuses { get; set; }
    }

    public class BonusResponse
    {
        public AccumulativeBonusType BonusTypeId { get; set; }
        public RewardResponse Reward { get; set; }
        public TimerResponse Timer { get; set; }
        public IntervalResponse Interval { get; set; }
    }

    public class IntervalResponse
    {
        public double Delta { get; set; }
        /// <summary>
        /// Both interval fields are whole seconds as ints, while MultiplierResponse.DurationSec is
        /// a long.
        /// </summary>
        public int DurationSec { get; set; }
        public int NextUpdateSec { get; set; }
    }
    
    

    public class RewardResponse: BenefitInfo
    {
        public IEnumerable<MultiplierResponse> Multipliers { get; set; }
        public double EstimatedAmount { get; set; }
    }

    public class MultiplierResponse
    {
        public string Name { get; set; }
        public double Value { get; set; }
        public long DurationSec { get; set; }
    }

    public class TimerResponse
    {
        public int SecondsLeft { get; set; }
        public IEnumerable<MultiplierResponse> Multipliers { get; set; }
    }
}
