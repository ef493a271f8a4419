/*
 * Converts a string id into a reel grid Point.
 */
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot408.Providers
{
    public interface ISlot408PositionProvider
    {
        Point ConvertToReelPosition(string id);
    }
}
