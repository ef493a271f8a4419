/*
 * Turns a grid position into a view offset by multiplying it by engine 0's symbol size; with
 * 200x150 symbols, point (2,1) becomes (400,150).
 */
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot320.StickyFeature;

public class Slot320StickyIconViewPositionProvider
{
    private readonly IMultiReelEngine _engines;

    public Slot320StickyIconViewPositionProvider(IMultiReelEngine engines)
    {
        _engines = engines;
    }

    public Vector2D GetIconPosition(Point position)
    {
        // Every row uses engine 0's symbol size.
        var iconSize = _engines.ReelEngines[0].ReelConfig.SymbolSize;
        return new Vector2D(position.X * iconSize.X, position.Y * iconSize.Y);
    }
}
