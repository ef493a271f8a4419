/*
 * Places icons on a grid by scaling the engine's symbol size by the reel and line index.
 */
using TelmeRia.Core;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot270.StickyWatermarks
{
    public class Slot270IconsPositionProvider : ISlotIconsPositionProvider
    {
        public Vector2D GetPosition(IReelEngine engine, int reelIndex, int lineIndex)
        {
            return new Vector2D(engine.ReelConfig.SymbolSize.X * reelIndex, engine.ReelConfig.SymbolSize.Y * lineIndex);
        }
    }
}
