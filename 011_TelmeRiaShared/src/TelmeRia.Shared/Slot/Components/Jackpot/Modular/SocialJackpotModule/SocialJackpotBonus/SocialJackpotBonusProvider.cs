/*
 * Converts the server's communal jackpots bonus message into the slot's bonus model. It always
 * returns a model, never null. A null message or a null list gives a model with no jackpots.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.API.Model.Machine.Features;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus
{
    // Turns the server's communal jackpots bonus message into the slot's model.
    public class SocialJackpotBonusProvider : ISocialJackpotBonusConvertor
    {
        public CommunalJackpotsBonusModel ConvertObject(CommunalJackpotsBonusMessage obj)
        {
            // Null entries are skipped. An entry whose BetRanges is null is passed on with null
            // ranges, not an empty list.
            var jackpots = obj?.CommunalJackpotBonusMessages?
                .Where(m => m != null)
                .Select(m => new CommunalJackpotBonusModel(m.JackpotId, m.BonusSeedMultiplier, m.BetRanges?.ToList()))
                .ToList();
            return new CommunalJackpotsBonusModel(jackpots ?? new List<CommunalJackpotBonusModel>());
        }
    }
}
