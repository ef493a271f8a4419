using System.Collections.Generic;

namespace TelmeRia.Core.BaseGame
{
    /// <summary>One step of a win animation: the icons that animate together.</summary>
    public class AnimationLinesDataItem
    {
        public List<IconIndex> IconsBatch { get; } = new List<IconIndex>();
    }
}
