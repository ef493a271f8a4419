/*
 * An offer record holding timing and transaction counters plus a nested UserOffer.
 */
using System;

namespace Slots.Common.API.Model.PersonalOffer
{
    public class GameOffer {
        public int offerId { get; set; }
        public long timeToFinishInSeconds { get; set; }
        public long creationTime { get; set; }
        public int maxTransactionCount { get; set; }
        public int currentTransactionCount { get; set; }
        public int isForced { get; set; }
        public long offerCoinsAmount { get; set; }
        public UserOffer Offer { get; set; }
        public DateTime EndTime { get; set; }
        public int TrsPoints { get; set; }
        
        /// <summary>
        /// A null Offer gives false rather than throwing. Otherwise the nested coin amount and
        /// cost, and the remaining time, must all be positive.
        /// </summary>
        public bool IsUserOfferCorrect => Offer != null && Offer.offerCoinsAmount > 0 && Offer.offerCoinsCost > 0 && timeToFinishInSeconds > 0;
    }
}
