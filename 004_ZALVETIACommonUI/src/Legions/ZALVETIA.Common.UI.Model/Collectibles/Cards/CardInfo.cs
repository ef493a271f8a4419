/*
 * Base card model. It copies the fields of an API Card and turns an optional collection timestamp
 * into a local CollectedDate.
 */
using System;
using Slots.Common.API.Model.Collectibles;
using Slots.Common.Config;

namespace ZALVETIA.Common.UI.Model.Collectibles.Models.Cards
{
	public class CardInfo
	{
		public CardType CardType { get; protected set; }
		public int SetId { get; }
		public int CardId { get; }

		public string CardName { get; }
		public string CardSubType { get; }
		public DateTime CollectedDate { get; }
		public string DidYouKnow { get; }
		public int Rareness { get; }

		public int Count { get; }
		public bool IsCollected { get; }

		public bool IsNew { get; set; }

		/// <summary>
		/// The constructor is protected, so only subclasses can create a CardInfo, and each
		/// subclass can then override CardType.
		/// </summary>
		protected CardInfo(Card card, int setId, bool isNew, long timeStamp, int count, bool isCollected)
		{
			CardType = CardType.Card;

			CardId = card.Id;
			DidYouKnow = card.DidYouKnow;
			CardName = card.Name;
			Rareness = card.Rareness;
			CardSubType = card.Type;
			SetId = setId;
			IsNew = isNew;
			Count = count;
			IsCollected = isCollected;

			// A timestamp of 0 or less leaves CollectedDate at default(DateTime). A positive value
			// is added, as milliseconds, to ConstantsAndOverrides.UnixTime and then converted to
			// local time.
			if (timeStamp > 0)
			{
				var collectedDate = ConstantsAndOverrides.UnixTime;
				collectedDate = collectedDate.AddMilliseconds(timeStamp);
				CollectedDate = collectedDate.ToLocalTime();
			}
		}
	}
}
