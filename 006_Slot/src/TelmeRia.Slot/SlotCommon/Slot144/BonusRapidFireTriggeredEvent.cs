namespace TelmeRia.Slot.SlotCommon.Slot144.SlotEvents
{
    /// <summary>
    /// The rapid fire bonus of slot 144 moved on: a negative <see cref="ItemsCount"/> is one more drum landed, else the
    /// number of drums the quick hit shows at once.
    /// </summary>
    public class BonusRapidFireTriggeredEvent
    {
        public BonusRapidFireTriggeredEvent(int itemsCount)
        {
            ItemsCount = itemsCount;
        }

        public int ItemsCount { get; }
    }
}
