/*
 * Card info for archive cards, with a ToString that is handy for logs.
 */
using Slots.Common.API.Model.Collectibles;

namespace ZALVETIA.Common.UI.Model.Collectibles.Models.Cards
{
	public class ArchiveCardModel : CardInfo
	{
		public ArchiveCardModel(Card card, int setId, bool isNew, long timeStamp, int count, bool isCollected) :
			base(card, setId, isNew, timeStamp, count, isCollected)
		{
			// Runs after the base constructor has set CardType.Card, so archive cards end up typed
			// as Archive.
			CardType = CardType.Archive;
		}

		public override string ToString()
		{
			return $"[{CardId}] " +
				$"SetId: {SetId} " +
				   $"CardName: {CardName} " +
				   $"CardType: {CardType} " +
				   $"Rareness: {Rareness} " +
				   $"IsCollected: {IsCollected} ";
		}
	}
}
