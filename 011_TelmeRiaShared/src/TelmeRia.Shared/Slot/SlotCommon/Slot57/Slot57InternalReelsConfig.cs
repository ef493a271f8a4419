using ReelsEngine;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot57
{
    /// <summary>
    /// The free-fall reels' inner config: the icons fall into the visible cells and are not spun on a strip, so the
    /// engine holds no hidden lines above or below them: a cell for each visible line.
    /// </summary>
    public class Slot57InternalReelsConfig : InternalReelsConfig
    {
        public Slot57InternalReelsConfig(IReelsConfig config) : base(config)
        {
            lineCount = config.LineCount;
        }
    }
}
