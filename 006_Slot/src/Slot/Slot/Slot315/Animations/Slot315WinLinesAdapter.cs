/*
 * Turns the current response's win lines into a view grid where rows on every reel except the
 * small one take double height. Each index is split into reel and row, the row is doubled off the
 * small reel, and the index is rebuilt. The other line data is copied unchanged.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot315.Config;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot315.Animations
{
    internal class Slot315WinLinesAdapter
    {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly Slot315ExtendedReelConfig _config;
        private readonly IGraphicsSlotParams _parameters;
        private int ReelCount => _parameters.ReelCount;

        public Slot315WinLinesAdapter(IResponseProvider<SpinResponse> response, IGraphicsSlotParams parameters, Slot315ExtendedReelConfig config)
        {
            _response = response;
            _parameters = parameters;
            _config = config;
        }
        
        public List<Line> GetAdaptedWinLines()
        {
            var result = new List<Line>();
            
            foreach (var line in _response.Current.WinLines)
            {
                var adaptedLine = new Line();
                var icons = new List<int>();

                foreach (var icon in line.IconsIndexes)
                {
                    // Indexes are row-major: reel = index mod reels and row = index div reels.
                    var reelIndex = icon % ReelCount;
                    var viewRow = icon / ReelCount;

                    if (reelIndex != _config.SmallReelId)
                    {
                        // Example with 5 reels and small reel 2: index 8 is reel 3, row 1, so the
                        // row becomes 2 and the index 2*5+3 = 13. Index 7 is on the small reel and
                        // stays 7.
                        viewRow *= 2;
                    }

                    var index = viewRow * ReelCount + reelIndex;

                    icons.Add(index);
                }

                adaptedLine.IconsIndexes = icons;
                // Line index, scatter flag and win amount are copied unchanged, so only the
                // positions differ from the server line.
                adaptedLine.LineIndex = line.LineIndex;
                adaptedLine.IsScatter = line.IsScatter;
                adaptedLine.WinAmount = line.WinAmount;

                result.Add(adaptedLine);
            }
            
            return result;
        }
    }
}
