using System.Collections.Generic;
using TelmeRia.Core.Lines;

namespace TelmeRia.Core.BaseGame
{
    /// <summary>One step of a win animation: the icons that animate together and the lines drawn meanwhile.</summary>
    public class AnimationLinesDataItem
    {
        public List<IconIndex> IconsBatch { get; } = new List<IconIndex>();
        public List<ColoringLine> LinesBatch { get; } = new List<ColoringLine>();
        /// <summary>The wilds of this step (the reels they stand on), activated instead of animated.</summary>
        public List<int> Wilds { get; } = new List<int>();
    }

    /// <summary>The steps of a win animation, in order: the first holds every win line at once, the next ones one line each.</summary>
    public class AnimationLinesData : List<AnimationLinesDataItem>
    {
    }
}
