/*
 * Describes one positioned item: its on-screen position and size, plus the ItemId that the frame
 * processor uses as the frame holder index.
 */
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot280.Frame;

public class Slot280PositionedItemInfo
{
    public Point Position { get; set; }
    public Size Size { get; set; }
    public int ItemId { get; set; }
}
