using System.Collections.Generic;
using TelmeRia.Core.Lines;

namespace TelmeRia.Core.BaseGame
{
    /// <summary>One step of a win animation: the icons that animate together and the lines drawn meanwhile.</summary>
    public class AnimationLinesDataItem
    {
        public List<IconIndex> IconsBatch { get; } = new List<IconIndex>();
        public List<ColoringLine> LinesBatch { get; } = new List<ColoringLine>();
    }
}
