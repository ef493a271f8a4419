/*
 * Exposes the game component behind a watermark node.
 */
using Monosyne.Components;

namespace TelmeRia.Shared.Slot.Watermarks
{
    public interface IWatermarkNode
    {
        GameComponent GameComponent { get; }
    }
}
