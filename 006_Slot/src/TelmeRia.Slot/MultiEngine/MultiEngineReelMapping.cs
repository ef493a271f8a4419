using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using Monosyne;

namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// The part of the response's view reels that one reel engine shows: the cells inside Bounds (X, Y: the first reel and
    /// line; Width reels, Height lines), laid out reel by reel in Bounds' size (the engine's own), its win lines (<see cref="WinLinesMapping"/>), and the detector that says whether the engine is active.
    /// </summary>
    public class MultiEngineReelMapping
    {
        public readonly Rectangle Bounds;
        public readonly Size ViewReelsSize;
        public readonly WinLinesMapping WinLines;
        public readonly IActivityEngineDetector ActivityDetector;

        public MultiEngineReelMapping(Rectangle reel, Size viewReels, WinLinesMapping winLines, IActivityEngineDetector activityDetector = null)
        {
            Bounds = reel;
            ViewReelsSize = viewReels;
            WinLines = winLines;
            ActivityDetector = activityDetector;
        }

        public virtual bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous = null)
        {
            return ActivityDetector == null || ActivityDetector.IsActive(viewReels, current, previous);
        }

        public virtual List<List<int>> ExtractSubViewReels(List<List<int>> viewReels)
        {
            var cells = new List<int>(Bounds.Width * Bounds.Height);
            var firstReel = (int)Bounds.X;
            var firstLine = (int)Bounds.Y;
            for (var reel = firstReel; reel < firstReel + Bounds.Width; reel++)
            {
                for (var line = firstLine; line < firstLine + Bounds.Height; line++)
                {
                    var hasCell = viewReels != null && reel < viewReels.Count && viewReels[reel] != null && line < viewReels[reel].Count;
                    cells.Add(hasCell ? viewReels[reel][line] : -1);
                }
            }

            // The engine has the size of its Bounds: a ViewReelsSize of another number of cells is the whole view's (the
            // machines that pass their slot params' ViewReelsSize for each engine), one of as many is Bounds' size or, for a
            // row of re-spin reels, its lines by its reels (320's Size(1, 4) for an engine of 4 reels of 1 line, 336's Size(1, 5)).
            var size = new Size(Bounds.Width, Bounds.Height);
            var result = new List<List<int>>(size.Width);
            var index = 0;
            for (var reel = 0; reel < size.Width; reel++)
            {
                var icons = new List<int>(size.Height);
                for (var line = 0; line < size.Height; line++)
                {
                    icons.Add(index < cells.Count ? cells[index] : -1);
                    index++;
                }
                result.Add(icons);
            }
            return result;
        }

        public virtual List<Line> ExtractSubWinLines(List<Line> winLines)
        {
            if (winLines == null || WinLines == null)
            {
                return new List<Line>(0);
            }

            // The response counts a line's icons over the whole view (line * its reels + reel); where ViewReelsSize is the
            // whole view's, the engine's line holds those inside Bounds, counted over its own reels as the line actions read them.
            var wholeView = ViewReelsSize.Width * ViewReelsSize.Height != Bounds.Width * Bounds.Height;
            return winLines
                .Where(line => WinLines.Contains(line.LineIndex))
                .Select(line => new Line
                {
                    LineIndex = WinLines.ToEngineLine(line.LineIndex),
                    IconsIndexes = wholeView ? ToEngineIcons(line.IconsIndexes) : line.IconsIndexes,
                    WinAmount = line.WinAmount,
                    IsScatter = line.IsScatter,
                    FreeSpinsCount = line.FreeSpinsCount
                })
                .ToList();
        }

        private List<int> ToEngineIcons(List<int> icons)
        {
            var firstReel = (int)Bounds.X;
            var firstLine = (int)Bounds.Y;
            return icons
                .Select(icon => (Reel: icon % ViewReelsSize.Width - firstReel, Line: icon / ViewReelsSize.Width - firstLine))
                .Where(cell => cell.Reel >= 0 && cell.Reel < Bounds.Width && cell.Line >= 0 && cell.Line < Bounds.Height)
                .Select(cell => cell.Line * Bounds.Width + cell.Reel)
                .ToList();
        }
    }
}
