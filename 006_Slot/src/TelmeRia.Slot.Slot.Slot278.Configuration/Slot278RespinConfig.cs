using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot278.Configuration
{
    /// <summary>
    /// The respins of slot 278: the reel the respins field starts at on the view reels, the empty and the snow house
    /// icons, and which respins field position each base game position stands for.
    /// </summary>
    public class Slot278RespinConfig
    {
        public int ReelOffset { get; set; } = 1;

        /// <summary>Reels of the respins field (a row of the field is this many positions).</summary>
        public int RespinReelsCount { get; set; } = 5;

        /// <summary>Milliseconds an icon takes to rise one row into the respins field.</summary>
        public int ReelRiseTimePerCell { get; set; } = 100;

        public int EmptyIconId { get; set; }

        public int YellowSnowHouseId { get; set; }

        public int WhiteSnowHouseId { get; set; }

        /// <summary>Base game position (key) to respins field position (value).</summary>
        public Dictionary<int, int> RespinPositionMap { get; set; } = new Dictionary<int, int>();
    }
}
