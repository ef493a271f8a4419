/*
 * Internal reels config with one extra line, while the slot height stays the symbol height times
 * the configured line count. For example, 3 lines give lineCount 4 and a height of 3 ×
 * SymbolSize.Y.
 */
using ReelsEngine;

using Monosyne;

namespace TelmeRia.Slot.Slot.Slot315.ExtendedReel
{
    public class Slot315InternalReelsConfig : InternalReelsConfig
    {
        public Slot315InternalReelsConfig(IReelsConfig config) : base(config)
        {
            lineCount = config.LineCount + 1;
            slotSize = new Vector2D(config.SlotSize.X, config.SymbolSize.Y * config.LineCount);
        }
    }
}
