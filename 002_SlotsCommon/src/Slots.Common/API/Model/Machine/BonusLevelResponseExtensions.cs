using System;
using System.Linq;

namespace Slots.Common.API.Model.Machine
{
    public static class BonusLevelResponseExtensions
    {
        /// <summary>
        /// The first of the response's bonus prize messages that matches, or null when none does.
        /// </summary>
        public static TBonusPrizeMessage GetPrizeMessage<TBonusPrizeMessage>(this BonusLevelResponse<TBonusPrizeMessage> response, Func<TBonusPrizeMessage, bool> predicate)
            where TBonusPrizeMessage : IBonusPrizeMessage
        {
            return response.bonusPrizeMessages == null ? default(TBonusPrizeMessage) : response.bonusPrizeMessages.FirstOrDefault(predicate);
        }
    }
}
