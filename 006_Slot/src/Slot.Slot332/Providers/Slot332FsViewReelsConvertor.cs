/*
 * Recolours the multicolour wilds in free-spin reels according to the free-spin mode. The
 * constructor builds one table per mode id, from -1 to 6. Each table maps the three multicolour
 * wild ids (plain, 2x, 3x) to a coloured wild with the same multiplier. Convert applies every pair
 * of the chosen mode to the reel grid and hands back the same list it was given.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot332.Configs;

namespace TelmeRia.Slot.Slot.Slot332.Providers
{
    public class Slot332FsViewReelsConvertor
    {
        /// <summary>
        /// Keyed by free-spin mode id. Modes 1 and 3 give purple, modes 2, 4, 5 and 6 give gold,
        /// and mode 0 gives red. Mode -1 maps each id to itself.
        /// </summary>
        private readonly IDictionary<int, IDictionary<int, int>> _wildIconMappingByFsModeId;

        public Slot332FsViewReelsConvertor(Slot332WildConfig wildConfig)
        {
            // Each inner dictionary uses the three multicolour ids as keys. If the config gives
            // two of them the same value, the initializer's Add throws ArgumentException while
            // this object is being built.
            _wildIconMappingByFsModeId = new Dictionary<int, IDictionary<int, int>>
            {
                {
                    -1, new Dictionary<int, int> {
                        { wildConfig.MulticolorWildId, wildConfig.MulticolorWildId },
                        { wildConfig.Multicolor2xWildId, wildConfig.Multicolor2xWildId },
                        { wildConfig.Multicolor3xWildId, wildConfig.Multicolor3xWildId }
                    }
                },
                {
                    0, new Dictionary<int, int> {
                        { wildConfig.MulticolorWildId, wildConfig.RedWildId },
                        { wildConfig.Multicolor2xWildId, wildConfig.Red2xWildId },
                        { wildConfig.Multicolor3xWildId, wildConfig.Red3xWildId }
                    }
                },
                {
                    1, new Dictionary<int, int> {
                        { wildConfig.MulticolorWildId, wildConfig.PurpleWildId },
                        { wildConfig.Multicolor2xWildId, wildConfig.Purple2xWildId },
                        { wildConfig.Multicolor3xWildId, wildConfig.Purple3xWildId }
                    }
                },
                {
                    2, new Dictionary<int, int> {
                        { wildConfig.MulticolorWildId, wildConfig.GoldWildId },
                        { wildConfig.Multicolor2xWildId, wildConfig.Gold2xWildId },
                        { wildConfig.Multicolor3xWildId, wildConfig.Gold3xWildId }
                    }
                },
                {
                    3, new Dictionary<int, int> {
                        { wildConfig.MulticolorWildId, wildConfig.PurpleWildId },
                        { wildConfig.Multicolor2xWildId, wildConfig.Purple2xWildId },
                        { wildConfig.Multicolor3xWildId, wildConfig.Purple3xWildId }
                    }
                },
                {
                    4, new Dictionary<int, int> {
                        { wildConfig.MulticolorWildId, wildConfig.GoldWildId },
                        { wildConfig.Multicolor2xWildId, wildConfig.Gold2xWildId },
                        { wildConfig.Multicolor3xWildId, wildConfig.Gold3xWildId }
                    }
                },
                {
                    5, new Dictionary<int, int> {
                        { wildConfig.MulticolorWildId, wildConfig.GoldWildId },
                        { wildConfig.Multicolor2xWildId, wildConfig.Gold2xWildId },
                        { wildConfig.Multicolor3xWildId, wildConfig.Gold3xWildId }
                    }
                },
                {
                    6, new Dictionary<int, int> {
                        { wildConfig.MulticolorWildId, wildConfig.GoldWildId },
                        { wildConfig.Multicolor2xWildId, wildConfig.Gold2xWildId },
                        { wildConfig.Multicolor3xWildId, wildConfig.Gold3xWildId }
                    }
                }
            };
        }

        /// <summary>
        /// A mode id outside -1 to 6 makes the indexer throw KeyNotFoundException. Example: mode 0
        /// turns every MulticolorWildId cell into RedWildId and every Multicolor3xWildId cell into
        /// Red3xWildId. The result of ReplaceIcons is ignored and the same viewReels instance is
        /// returned.
        /// </summary>
        public List<List<int>> Convert(int fsModeId, List<List<int>> viewReels) 
        {
            foreach (var wildIconMapping in _wildIconMappingByFsModeId[fsModeId])
                viewReels.ReplaceIcons(wildIconMapping.Key, wildIconMapping.Value);

            return viewReels;
        }
    }
}
