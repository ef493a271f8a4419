using Monosyne;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.Slot.Slot210
{
    /// <summary>
    /// What the slot 210 components ask of the slot: its sounds, where an icon stands on the reels, the icon shown
    /// there, and events posted to an icon's animations.
    /// </summary>
    public interface ISlot210Helper
    {
        void PlaySound(string soundName);

        Vector2D PositionOnReel(int reelIndex, int lineIndex);

        IconsInfo GetIconInfo(int reel, int line, int iconId);

        void PostIconEvent(int iconId, string eventId);
    }
}
