/*
 * Sets random base reels or the initial respin reels, and returns a random icon for an engine
 * index.
 */
namespace TelmeRia.Slot.Slot.Slot262.StickyIcons.RandomReels
{
    internal interface ISlot262RandomReelsProvider
    {
        void SetRandomBaseReels();
        void SetInitialRespinReels();
        int GetRandomIcon(int engineIndex);
    }
}
