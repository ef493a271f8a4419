/*
 * Two card models. One stands for a coins reward shown as a card, and the other is a card inside a
 * group.
 */
using Slots.Common.API.Model.Collectibles;

namespace ZALVETIA.Common.UI.Model.Collectibles.Models.Cards
{
	public class CollectedCoinsCardInfo : CardInfo
	{
		/// <summary>
		/// Builds a Card that has only a name. The set id, count and timestamp are 0, so
		/// CollectedDate stays default, and the card is not collected.
		/// </summary>
		public CollectedCoinsCardInfo(string cardName) : base(new Card { Name = cardName }, 0 , false, 0, 0, false)
		{
			CardType = CardType.Coins;
		}
	}

	public class GroupCardModel : CardInfo
	{
		public GroupCardModel(Card card, int setId, bool isNew, long timeStamp, int count, bool isCollected) :
			base(card, setId, isNew, timeStamp, count, isCollected)
		{ }

		/// <summary>
		/// CardInfo does not override ToString, so base.ToString() gives the full type name, and
		/// "IsCollected: ..." follows right after it.
		/// </summary>
		public override string ToString()
		{
			return $"{base.ToString()}"+
				   $"IsCollected: {IsCollected} ";
		}
	}
}
