/*
 * Holds the social jackpots' bonus data: one entry per jackpot, each with an id, a seed multiplier
 * and bet ranges. Null lists are replaced by empty ones.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model
{
    // The social (communal) jackpots' bonus as the slot keeps it: one entry per jackpot.
    public class CommunalJackpotsBonusModel
    {
        public IList<CommunalJackpotBonusModel> Jackpots { get; }

        public CommunalJackpotsBonusModel(IList<CommunalJackpotBonusModel> jackpots)
        {
            // A null list becomes an empty one, so readers can enumerate Jackpots without a null
            // check.
            Jackpots = jackpots ?? new List<CommunalJackpotBonusModel>();
        }
    }

    public class CommunalJackpotBonusModel
    {
        public string JackpotId { get; }
        public long BonusSeedMultiplier { get; }
        public IList<BetRange> BetRanges { get; }

        public CommunalJackpotBonusModel(string jackpotId, long bonusSeedMultiplier, IList<BetRange> betRanges)
        {
            JackpotId = jackpotId;
            BonusSeedMultiplier = bonusSeedMultiplier;
            // Same rule for the bet ranges: null becomes an empty list.
            BetRanges = betRanges ?? new List<BetRange>();
        }
    }

    public static class CommunalJackpotsBonusModelExtensions
    {
        /// <summary>
        /// As an extension method it can be called on a null model, and then returns false. An
        /// empty Jackpots list also gives false.
        /// </summary>
        public static bool IsExist(this CommunalJackpotsBonusModel model) => model?.Jackpots != null && model.Jackpots.Count > 0;
    }
}
