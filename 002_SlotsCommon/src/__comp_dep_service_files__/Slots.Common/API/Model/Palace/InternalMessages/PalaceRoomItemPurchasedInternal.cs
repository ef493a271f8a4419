/*
 * Internal message describing a purchased palace room item and its chapter progress.
 */
namespace Slots.Common.API.Model.Palace.InternalMessages
{
	public class PalaceRoomItemPurchasedInternal
	{
		/// <summary>
		/// True only when the two values are exactly equal: progress 5 of 5 gives true, while 4 of
		/// 5 or 6 of 5 gives false.
		/// </summary>
		public bool IsChapterCompleted => CurrentChapterProgress == TargetChapterProgress;
		public PalaceRoomItemType ItemType { get; set; }
		public int ItemId { get; set; }
		public int RoomId { get; set; }
		public int ChapterId { get; set; }
		public int CurrentChapterProgress { get; set; }
		public int TargetChapterProgress { get; set; }
	}
}
