/*
 * Wire shapes of the social jackpot list response, read by SocialJackpotModel; the item shape is
 * also embedded in win messages.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.SocialJackpot.Response
{
    public class SocialJackpotBetRangeItem
    {
        /// <summary>
        /// Either bound may be absent; SocialJackpotModel then uses 0 for MinBet and
        /// double.MaxValue for MaxBet.
        /// </summary>
        public double? MinBet { get; set; }
        public double? MaxBet { get; set; }
    }

    public class SocialJackpotItem
    {
        /// <summary>
        /// Raw type string, parsed into SocialJackpotType by the model classes.
        /// </summary>
        public string JackpotType { get; set; }
        public string JackpotInstanceId { get; set; }
        public IList<SocialJackpotPrizePool> PrizePools { get; set; }
        public IList<int> ConfigGroupIds { get; set; }
    }

    public class SocialJackpotPrizePool
    {
        public int JackpotIndex { get; set; }
        public double Amount { get; set; }
        /// <summary>
        /// Last-winner fields are not carried into SocialJackpotPrizePoolModel.
        /// </summary>
        public long LastWinnerUserId { get; set; }
        public string LastWinnerName { get; set; }
        public SocialJackpotBetRangeItem BetRange { get; set; }
    }

    public class SocialJackpotResponse
    {
        public IList<SocialJackpotItem> Jackpots { get; set; }
    }
}
