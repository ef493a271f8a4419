/*
 * Card info for a collected card, with a ToString meant for debugging.
 */
using Slots.Common.API.Model.Collectibles;

namespace ZALVETIA.Common.UI.Model.Collectibles.Models.Cards
{
	public class CollectedCardInfo : CardInfo
	{
		/// <summary>
		/// Always passes isCollected as true to the base constructor, whatever the card's state.
		/// </summary>
		public CollectedCardInfo(Card card, int setId, bool isNew, long timeStamp, int count) :
			base(card, setId, isNew, timeStamp, count, true)
		{ }

		public override string ToString()
		{
			return $"[CardId] " +
				   $"SetId: {SetId} " +
				   $"CardName: {CardName} " +
				   $"CardType: {CardType} " +
				   $"CollectionDate: {CollectedDate} " +
				   $"Rareness: {Rareness} " +
				   $"Count: {Count} " +
				   $"IsNew: {IsNew} ";
		}
	}
}
