/*
 * Rooftop promotion setup: promotion id, end time, chapter progress and one room's sale items.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Palace
{
    public class PalaceRooftopConfigurationDTO
    {
        public string PromotionId { get; set; }
        public long EndTime { get; set; }
        public PalaceRooftopChapterInfoDTO ChapterInfo { get; set; }
        /// <summary>
        /// Reuses the per-room sale type, so it carries a single RoomId and that room's item list.
        /// </summary>
        public PalaceRoomItemsForSaleDTO RoomBuildOptions { get; set; }
    }

    /// <summary>
    /// Progress for one rooftop room, plus its grand prize rewards, item ids and the chapter
    /// numbers that have heroes.
    /// </summary>
    public class PalaceRooftopChapterInfoDTO
    {
        public int RoomId { get; set; }
        public int CurrentProgress { get; set; }
        public int TargetProgress { get; set; }
        public IList<Model.Reward.BenefitInfo> GrandPrizeRewards { get; set; }
        public IList<int> ItemIds { get; set; }
        public IList<int> HeroChapterNumbers { get; set; }
    }
}
