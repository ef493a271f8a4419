/*
 * Two message types: one carries a reel id and the other a cheat name, each set once in its
 * constructor.
 */
namespace TelmeRia.Slot.Events
{
    public class CheatReelEvent
    {
        public int ReelId { get; }

        public CheatReelEvent(int reelId)
        {
            ReelId = reelId;
        }
    }
    public class CheatNameEvent
    {
        public string CheatName { get; }

        public CheatNameEvent(string cheatName)
        {
            CheatName = cheatName;
        }
    }
}
