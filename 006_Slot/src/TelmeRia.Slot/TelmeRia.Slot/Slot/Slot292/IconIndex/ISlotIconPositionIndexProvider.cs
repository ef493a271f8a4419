/*
 * Maps a reel, a line and a reel count to one icon position index.
 */
namespace TelmeRia.Slot.Slot.Slot292
{
    public interface ISlotIconPositionIndexProvider
    {
        int GetIconPositionIndex(int reel, int line, int reelsCount);
    }
}
