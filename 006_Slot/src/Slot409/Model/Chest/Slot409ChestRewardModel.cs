/*
 * Holds one chest's reward: its chest type, its reward amount and its grid type.
 */
namespace TelmeRia.Slot.Slot.Slot409.Model.Chest
{
    public class Slot409ChestRewardModel
    {
        public Slot409ChestType ChestType { get; set; }
        public long Reward { get; set; }
        public Slot409GridType GridType { get; set; }
    }
}
