/*
 * Converts a social jackpot list response into immutable item models with sorted prize pools and
 * parsed bet ranges.
 */
namespace Slots.Common.API.Model.SocialJackpot.Model
{
    using System.Collections.Generic;
    using System.Linq;

    using Monosyne.Ext;

    using Response;

    public class SocialJackpotModel
    {
        public IReadOnlyList<SocialJackpotItemModel> Jackpots { get; }

        public SocialJackpotModel(SocialJackpotResponse response)
        {
            // A null response or null Jackpots gives an empty list; each item's PrizePools and
            // ConfigGroupIds must be non-null. Type strings are parsed with
            // SocialJackpotType.Unknown passed as the fallback, and pools are ordered ascending by
            // JackpotIndex.
            Jackpots = response
                ?.Jackpots
                ?.Select(x => new SocialJackpotItemModel(
                    x.JackpotType.ParseValuedEnum(SocialJackpotType.Unknown, true),
                    x.JackpotInstanceId,
                    x.PrizePools
                        .Select(y => new SocialJackpotPrizePoolModel(y.JackpotIndex, y.Amount, GetBetRange(y.BetRange)))
                        .OrderBy(a => a.JackpotIndex)
                        .ToList(),
                    x.ConfigGroupIds.ToList()))
                .ToList() ?? new List<SocialJackpotItemModel>();
        }

        /// <summary>
        /// A missing range maps to WrongRange; a missing MinBet becomes 0 and a missing MaxBet
        /// becomes double.MaxValue, so {MinBet: null, MaxBet: 500} gives (0, 500), which IsValid
        /// rejects because MinBet is not positive.
        /// </summary>
        private SocialJackpotBetRangeModel GetBetRange(SocialJackpotBetRangeItem betRange)
        {
            if (betRange == null) return SocialJackpotBetRangeModel.WrongRange;

            var minBet = betRange.MinBet ?? 0;
            var maxBet = betRange.MaxBet ?? double.MaxValue;

            return new SocialJackpotBetRangeModel(minBet, maxBet);
        }
    }
}
