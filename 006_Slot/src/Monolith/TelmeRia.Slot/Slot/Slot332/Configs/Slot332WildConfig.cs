/*
 * Describes wild icons: colour tags, the icon ids of each colour with its 2x and 3x variants, and
 * tables linking ids, free-spin mode ids and tags. The constructor fills the tables, and the
 * id-keyed ones are built from the id properties as strings. They therefore reflect the ids at
 * construction time, which are the defaults.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot332.Configs
{
    public class Slot332WildConfig
    {
        /// <summary>
        /// Colour tags used as keys and values in the tables below; the fly-icons target provider
        /// names its target nodes after the values of MonochromeWildById.
        /// </summary>
        public const string RisingMulticolorWild = "rising_main";
        public const string MulticolorWild = "main";
        public const string RedWild = "red";
        public const string PurpleWild = "purple";
        public const string GoldWild = "gold";

        public IDictionary<string, string> MonochromeWildById { get; set; }
        public IDictionary<string, string> WildColorById { get; set; }
        public IDictionary<string, string> WildProgressTagsByTag { get; set; }
        public IDictionary<int, int> MultiplierByWildId { get; set; }

        public int MulticolorWildId { get; set; } = 2;
        public int Multicolor2xWildId { get; set; } = 19;
        public int Multicolor3xWildId { get; set; } = 20;
        public int RedWildId { get; set; } = 13;
        public int Red2xWildId { get; set; } = 21;
        public int Red3xWildId { get; set; } = 22;
        public int PurpleWildId { get; set; } = 14;
        public int Purple2xWildId { get; set; } = 23;
        public int Purple3xWildId { get; set; } = 24;
        /// <summary>
        /// Maps a free-spin mode id to one wild colour tag, with -1 mapped to the multicolour tag;
        /// for example, mode 4 gives gold.
        /// </summary>
        public IDictionary<int, string> WildColorByFsModeId { get; set; }
        public int GoldWildId { get; set; } = 15;
        public int Gold2xWildId { get; set; } = 25;
        public int Gold3xWildId { get; set; } = 26;
        public int HighlightLimit { get; set; } = 60;

        public Slot332WildConfig()
        {
            WildColorByFsModeId = new Dictionary<int, string>
            {
                {0, RedWild},
                {1, PurpleWild},
                {2, GoldWild},
                {3, PurpleWild},
                {4, GoldWild},
                {5, GoldWild},
                {6, GoldWild},
                {-1, MulticolorWild}
            };

            WildProgressTagsByTag = new Dictionary<string, string>()
            {
                {MulticolorWild, "wildProgression"},
                {GoldWild, "goldWildProgression"},
                {RedWild, "redWildProgression"},
                {PurpleWild, "purpleWildProgression"}
            };

            // Keys are string forms of the id properties as read here, so setting RedWildId later
            // leaves the key 13 in place; only the three single-colour wilds are included.
            MonochromeWildById = new Dictionary<string, string>()
            {
                {RedWildId.ToString(), RedWild},
                {PurpleWildId.ToString(), PurpleWild},
                {GoldWildId.ToString(), GoldWild},
            };

            // Same entries as MonochromeWildById plus the multicolour wild id.
            WildColorById = new Dictionary<string, string>()
            {
                {RedWildId.ToString(), RedWild},
                {PurpleWildId.ToString(), PurpleWild},
                {GoldWildId.ToString(), GoldWild},
                {MulticolorWildId.ToString(), MulticolorWild},
            };

            // Keys are literal ids for the multicolour wild and its 2x and 3x variants, not the id
            // properties, so id 19 gives multiplier 2 whatever Multicolor2xWildId holds.
            MultiplierByWildId = new Dictionary<int, int>()
            {
                {2, 1},
                {19, 2},
                {20, 3},
            };
        }
    }
}
