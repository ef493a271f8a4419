/*
 * View layout for a room: a sheet with size and background, positioned items, prebuilt items and
 * hero spots.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Palace
{
    /// <summary>
    /// Items and PrebuiltItems share one item type, so both lists carry icons and positions.
    /// </summary>
    public class PalaceRoomViewConfigurationDTO
    {
        public PalaceRoomSheetConfigurationDTO Sheet { get; set; }
        public IList<PalaceRoomItemViewConfigurationDTO> Items { get; set; }
        /// <summary>
        /// Kept in a list separate from Items, though the type gives no rule about overlap between
        /// the two.
        /// </summary>
        public IList<PalaceRoomItemViewConfigurationDTO> PrebuiltItems { get; set; }
        public IList<PalaceRoomHeroViewConfigurationDTO> Heroes { get; set; }
    }

    public class PalaceRoomSheetConfigurationDTO
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public string BackgroundImgUrl { get; set; }
    }

    public class PalaceRoomItemViewConfigurationDTO
    {
        public int ItemId { get; set; }
        public string RoomItemIconUrl { get; set; }
        public string PPItemIconUrl { get; set; }
        public PalaceRoomItemViewPositionConfigurationDTO Position { get; set; }
    }

    /// <summary>
    /// X, Y and Layer set where an item is drawn; the type does not limit their range.
    /// </summary>
    public class PalaceRoomItemViewPositionConfigurationDTO
    {
        public int X { get; set; }

        public int Y { get; set; }
        public int Layer { get; set; }
    }

    /// <summary>
    /// Heroes hold X, Y and Layer directly, with no wrapping position object or item id.
    /// </summary>
    public class PalaceRoomHeroViewConfigurationDTO
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Layer { get; set; }
    }
}
