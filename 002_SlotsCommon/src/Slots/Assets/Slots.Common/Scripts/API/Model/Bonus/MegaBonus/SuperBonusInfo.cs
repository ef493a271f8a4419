/*
 * Models for the super bonus wheel. A request names the wheel type, and the response lists inner
 * multiplier wedges, outer coin wedges and the dice game state. DiceInfoResponse can also be built
 * from a DiceInfoDto, which turns its status into text.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Bonus
{
    public class SuperBonusInfoRequest
    {
        public string wheelType;
    }

    public class SuperBonusInfoResponse
    {
        public List<SuperBonusInnerWheelResponse> InnerWedges { get; set; }
        public List<SuperBonusOuterWheelResponse> OuterWedges { get; set; }
        public DiceInfoResponse DiceInfo { get; set; }
    }

    public class SuperBonusInnerWheelResponse
    {
        public int WedgeId { get; set; }
        public double Multiplier { get; set; }
        /// <summary>
        /// Kept as text here; SuperBonusSpinResultDto parses it into SuperBonusWheelType, passing
        /// Regular as the default.
        /// </summary>
        public string Type { get; set; }
    }

    public class SuperBonusOuterWheelResponse
    {
        public int WedgeId { get; set; }
        public long Coins { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Marks an outer wedge that carries a dice roll.
        /// </summary>
        public bool HasDice { get; set; }
    }

    public class DiceInfoResponse
    {
        public int ScoreAccumulation { get; set; }
        public int RollOutcome { get; set; }
        public int Target { get; set; }
        /// <summary>
        /// A timestamp, unlike TimerInSeconds, which is a duration in seconds.
        /// </summary>
        public long ExpirationTs { get; set; }
        public int TimerInSeconds { get; set; }
        public string Status { get; set; }
        public long JackpotPrize { get; set; }

        /// <summary>
        /// Copies each field one to one. Status goes through ToString so it fits the string-typed
        /// property. A null argument throws NullReferenceException at the first field read.
        /// </summary>
        public static DiceInfoResponse FromDiceInfoDto(DiceInfoDto diceInfoDto)
        {
            return new DiceInfoResponse
            {
                ScoreAccumulation = diceInfoDto.ScoreAccumulation,
                RollOutcome =  diceInfoDto.RollOutcome,
                Target = diceInfoDto.Target,
                ExpirationTs = diceInfoDto.ExpirationTs,
                TimerInSeconds = diceInfoDto.TimerInSeconds,
                Status = diceInfoDto.Status.ToString(),
                JackpotPrize = diceInfoDto.JackpotPrize
            };
        }
    }
}
