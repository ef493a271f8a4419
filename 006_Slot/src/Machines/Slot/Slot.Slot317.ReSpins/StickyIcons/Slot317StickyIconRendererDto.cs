/*
 * Holds the settings the controller passes to the renderer factory for one renderer: engine and
 * line index, the multiplier animation delay, the sticky icon ids, and the landing and win sound
 * names. Each property is set once in the constructor and has no setter.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons
{
    internal class Slot317StickyIconRendererDto
    {
        public int EngineIndex { get; }
        public int LineIndex { get; }
        public int Delay { get; }
        public IList<int> StickyIconsIds { get; }
        public string LandingSoundName { get; }
        public string WinSoundName { get; }

        public Slot317StickyIconRendererDto(
            int engineIndex,
            int lineIndex,
            int delay,
            IList<int> stickyIconsIds,
            string landingSoundName,
            string winSoundName
        )
        {
            EngineIndex = engineIndex;
            LineIndex = lineIndex;
            Delay = delay;
            StickyIconsIds = stickyIconsIds;
            LandingSoundName = landingSoundName;
            WinSoundName = winSoundName;
        }
    }
}
