/*
 * Palace models: a string-to-int config map and upgrade items with target level, asset and
 * position keys, price and title.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Palace
{
    public class PalaceCharacterPerItemsDTO
    {
        /// <summary>
        /// The keys are strings, so a lookup must match the exact text.
        /// </summary>
        public Dictionary<string, int> Config { get; set; }
    }

    /// <summary>
    /// Upgrade entries reach their target through TargetLevelNumber and name their art and
    /// placement by string keys.
    /// </summary>
    public class PalaceUpgradeRoomItemsDTO
    {
        public long Id { get; set; }
        public int TargetLevelNumber { get; set; }
        public string AssetKey { get; set; }
        public string PositionKey { get; set; }
        public int Price { get; set; }
        public string Title { get; set; }
    }
}
