/*
 * Palace state snapshot: the current season and chapter, the current and highest available rooms,
 * each room's configuration, and the items for sale per room.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Palace
{
    public class PalaceConfigurationDTO
    {
        public PalaceSeasonDto CurrentSeason { get; set; }
        public PalaceChapterDataDTO CurrentChapter { get; set; }
        /// <summary>
        /// CurrentRoom, MaxAvailableRoom and AvailableRooms are separate values, and the type does
        /// not enforce that they agree.
        /// </summary>
        public int CurrentRoom { get; set; }
        public int MaxAvailableRoom { get; set; }
        public IList<PalaceSectionConfigurationDTO> Rooms { get; set; }
        /// <summary>
        /// Each entry names its room through RoomId, so it is matched to Rooms by id, not by
        /// position in the list.
        /// </summary>
        public IList<PalaceRoomItemsForSaleDTO> RoomsBuildOptions { get; set; }
        public IList<int> AvailableRooms { get; set; }
    }
    
    public class PalaceChapterDataDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Number { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// The progress values are plain ints; nothing here requires CurrentProgress to stay within
        /// TargetProgress.
        /// </summary>
        public int CurrentProgress { get; set; }
        public int TargetProgress { get; set; }
        public long RewardBundleId { get; set; }
    }

    /// <summary>
    /// One room: its state, the chapter it belongs to by id and by number, whether it ends the
    /// chapter, and its built and trophy items.
    /// </summary>
    public class PalaceSectionConfigurationDTO
    {
        public int Id { get; set; }
        public PalaceSectionState Status { get; set; }
        public int ChapterId { get; set; }
        public int ChapterNumber { get; set; }
        public bool LastRoomInChapter { get; set; }
        public IList<PalaceRoomItemDataDTO> Items { get; set; }
        public IList<PalaceTrophyItemDataDTO> TrophyItems { get; set; }
    }

    public class PalaceRoomItemsForSaleDTO
    {
        public int RoomId { get; set; }
        public IList<PalaceRoomItemForSaleDTO> Items { get; set; }
    }

    /// <summary>
    /// A buyable item: ParentId and Group mirror PalaceRoomItemDataDTO, and it adds the rewards and
    /// a price in the given currency.
    /// </summary>
    public class PalaceRoomItemForSaleDTO
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public int Group { get; set; }
        public IList<Model.Reward.BenefitInfo> Rewards { get; set; }
        public int CurrencyId { get; set; }
        /// <summary>
        /// Price is a long, while PalaceUpgradeRoomItemsDTO stores its price as an int.
        /// </summary>
        public long Price { get; set; }
    }

    public class PalaceRoomItemDataDTO
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public int Group { get; set; }
    }

    /// <summary>
    /// Trophy items carry a Position instead of ParentId and Group.
    /// </summary>
    public class PalaceTrophyItemDataDTO
    {
        public int Id { get; set; }
        public int Position { get; set; }
    }
}
