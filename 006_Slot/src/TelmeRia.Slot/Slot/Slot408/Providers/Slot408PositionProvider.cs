/*
 * Splits a position id on underscores and reads the second and third parts as X and Y. For
 * example, "p_2_1" gives (2, 1).
 */
using System;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot408.Providers;

public class Slot408PositionProvider : ISlot408PositionProvider
{
    public Point ConvertToReelPosition(string id)
    {
        string[] coords = id.Split('_');
        int x = int.Parse(coords[1]);
        int y = int.Parse(coords[2]);
        return new(x, y);
    }
}
