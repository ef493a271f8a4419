/*
 * Immutable collection state of a group of card sets: its id, its number of sets, and whether it
 * is collected.
 */
namespace ZALVETIA.Common.UI.Model.Collectibles.Models
{
	public class CollectiblesSetsGroupInfo
	{
		public int GroupId { get; }
		public int SetsAmount { get; }
		public bool IsCollected { get; }

		public CollectiblesSetsGroupInfo(int groupId, int setsAmount, bool collected)
		{
			GroupId = groupId;
			SetsAmount = setsAmount;
			IsCollected = collected;
		}
	}
}
