/*
 * Collection state of a card set. IsJustCollected can be set freely, and IsGroupCollected changes
 * only through SetIsGroupCollected.
 */
namespace ZALVETIA.Common.UI.Model.Collectibles.Models
{
	public class CollectedGroupInfo
	{
		public int SetId { get; }
		public bool IsGroupCollected { get; private set; }
		public bool IsJustCollected { get; set; }
		public string VideoUrl { get; }
		public int TotalCardCount { get; }

		public CollectedGroupInfo(int setId, bool isCollected, string videoUrl, int totalCardCount)
		{
			SetId = setId;
			IsGroupCollected = isCollected;
			VideoUrl = videoUrl;
			TotalCardCount = totalCardCount;
		}

		/// <summary>
		/// This is the only way to change IsGroupCollected after construction, because its setter
		/// is private.
		/// </summary>
		public void SetIsGroupCollected(bool isCollected)
		{
			IsGroupCollected = isCollected;
		}
	}
}
