/*
 * Finds bowl icons on the current spin's visible reels and reports where they sit. Scanning covers
 * reels from ScatterStartReelId up to, but not including, ScatterEndReelId, and every row of each.
 * An icon counts when it is a key in BowlIconMapping. With a start of 1 and an end of 4, only
 * reels 1, 2 and 3 are scanned.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot384.Configs;

namespace TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data
{
    public class Slot384FlyingPositionCalculator
    {
        private readonly TelmeRia.Core.ReelNetAPI.IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot384MainConfig _mainConfig;

        public Slot384FlyingPositionCalculator(IResponseProvider<SpinResponse> responseProvider, Slot384MainConfig mainConfig)
        {
            _responseProvider = responseProvider;
            _mainConfig = mainConfig;
        }

        /// <summary>
        /// Keys are ReelPositionMapping positions and values are the mapped bowl colors. If two
        /// scanned cells map to the same position, Add throws.
        /// </summary>
        public Dictionary<int, Slot384BowlColor> GetScatterMappingPositions()
        {
            var result = new Dictionary<int, Slot384BowlColor>();
            for (var i = _mainConfig.ProgressionGameConstants.ScatterStartReelId; i < _mainConfig.ProgressionGameConstants.ScatterEndReelId; i++)
            {
                var reel = _responseProvider.Current.ViewReels[i];
                for (var j = 0; j < reel.Count; j++)
                {
                    var icon = reel[j];
                    if (_mainConfig.Icons.BowlIconMapping.ContainsKey(icon))
                    {
                        result.Add(GetPositionForIcon(i, j), _mainConfig.Icons.BowlIconMapping[icon]);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Converts a reel and row pair into the configured flat position index.
        /// </summary>
        private int GetPositionForIcon(int reel, int line)
        {
            return _mainConfig.ReelPositionMapping[reel][line];
        }
        
        /// <summary>
        /// Returns raw (reel, row) pairs in scan order, reel first and then row, without
        /// translating them through ReelPositionMapping.
        /// </summary>
        public List<KeyValuePair<int, int>> GetScatterPositionsOnReels()
        {
            var result = new List<KeyValuePair<int, int>>();
            for (var i = _mainConfig.ProgressionGameConstants.ScatterStartReelId; i < _mainConfig.ProgressionGameConstants.ScatterEndReelId; i++)
            {
                var reel = _responseProvider.Current.ViewReels[i];
                for (var j = 0; j < reel.Count; j++)
                {
                    var icon = reel[j];
                    if (_mainConfig.Icons.BowlIconMapping.ContainsKey(icon))
                    {
                        result.Add(new KeyValuePair<int, int>(i, j));
                    }
                }
            }

            return result;
        }
    }
}
