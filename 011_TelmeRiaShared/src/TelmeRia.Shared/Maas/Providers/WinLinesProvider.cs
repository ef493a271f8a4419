/*
 * Maps each non-null Maas combination to a Line with its index, win, scatter flag and free spins,
 * flattening icon positions row by row: a position like x_2_1 on 5 reels gives 1*5+2=7.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Shared.Maas.Providers
{
    // Turns the Maas winning combinations into the slot's win lines (icon positions counted line * reelCount + reel).
    public class WinLinesProvider : IProvider<Combinations, List<Line>>
    {
        public List<Line> ConvertObject(Combinations obj)
        {
            if (obj?.Items == null)
            {
                return new List<Line>();
            }

            return obj.Items.Where(c => c != null).Select(c => new Line
            {
                LineIndex = c.LineIndex,
                WinAmount = c.Win,
                IsScatter = c.IsScatter,
                FreeSpinsCount = c.FreeSpins,
                IconsIndexes = c.Positions.Select(p => ToIndex(p, obj.ReelCount)).Where(i => i >= 0).ToList()
            }).ToList();
        }

        private static int ToIndex(string position, int reelCount)
        {
            var parts = position?.Split('_');
            // Fewer than three parts or a non-numeric reel or line yields -1, which the caller
            // filters out, so bad positions are dropped rather than failing the conversion.
            if (parts == null || parts.Length < 3 || !int.TryParse(parts[1], out var reel) || !int.TryParse(parts[2], out var line))
            {
                return -1;
            }
            return line * reelCount + reel;
        }
    }
}
