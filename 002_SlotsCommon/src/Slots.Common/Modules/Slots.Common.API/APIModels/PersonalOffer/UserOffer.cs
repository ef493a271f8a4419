/*
 * A personal offer: coin amount and cost, targeting ids, extra flags, triggers, filters and
 * transaction limits.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.PersonalOffer
{
	public class UserOffer
	{
		public int offerId { get; set; }
		public double offerCoinsAmount { get; set; }
		public double offerCoinsCost { get; set; }
		public int controlGroupPercentage { get; set; }

		public string imageUrl { get; set; }

		public int deviceID { get; set; }
		public int platformID { get; set; }

		public int clientTypeId { get; set; }
		public string mobileProductID { get; set; }

        public OfferAdditionalDataDto offerAdditionalData { get; set; }            

		public List<Trigger> offerTriggersTypeId { get; set; }
		/// <summary>
		/// An alias for offerTriggersTypeId, so reading or writing either name reaches the same
		/// list.
		/// </summary>
		public List<Trigger> Triggers
		{
			get => offerTriggersTypeId;
			set => offerTriggersTypeId = value;
		}

		public List<Filter> filters { get; set; }

        /// <summary>
        /// Holds the transaction cap next to the current count; nothing here stops the count from
        /// exceeding the cap.
        /// </summary>
        public int maxTransactionNumber { get; set; }

        public int currentTransactionCount { get; set; }
	}
}
