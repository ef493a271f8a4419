using System.Collections.Generic;

namespace TelmeRia.Slot.LineAllocator.Configs
{
    /// <summary>
    /// A slot's line config (its lines.json): the reels' size, each pay line as the row it passes on each reel with its
    /// colour, and where the scene holds the frames of the cells the lines are laid out on.
    /// </summary>
    public class InputConfig
    {
        public int ReelCount { get; set; }

        public int LineCount { get; set; }

        /// <summary>Each pay line: the row (0 on top) it passes on each reel, from the first reel on.</summary>
        public List<List<int>> Lines { get; set; } = new List<List<int>>();

        /// <summary>Each pay line's colour, as "#RRGGBB" (or "#RRGGBBAA"); a line without one is white.</summary>
        public List<string> Colors { get; set; } = new List<string>();

        /// <summary>The id of the scene node that holds the cell frames; the whole scene when not set.</summary>
        public string LinesHolderID { get; set; }

        /// <summary>The id of a cell's frame node: {0} is the cell's position (line * reelCount + reel).</summary>
        public string FrameIDPattern { get; set; } = "slot_{0}";
    }
}
