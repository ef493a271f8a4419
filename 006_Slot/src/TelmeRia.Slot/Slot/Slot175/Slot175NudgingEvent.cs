namespace TelmeRia.Slot.Slot.Slot175
{
    /// <summary>
    /// A reel is nudged by one icon: up (-1) or down (1).
    /// </summary>
    public class Slot175NudgingEvent
    {
        public int Reel { get; }

        public int Direction { get; }

        public Slot175NudgingEvent(int reel, int direction)
        {
            Reel = reel;
            Direction = direction;
        }
    }
}
