using System.Collections.Generic;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Actions.Scale
{
    /// <summary>One step of a scale win animation: the icons that scale together.</summary>
    public class AnimationScaleDataItem
    {
        public List<IconIndex> IconsBatch { get; } = new List<IconIndex>();
    }
}
