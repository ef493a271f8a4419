/*
 * Holds one collected chest: its icon position on the reels, its chest type and its reward amount.
 */
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot409.Model.Chest
{
    public class Slot409CollectedChestModel
    {
        public IconIndex Position { get; set; }
        public Slot409ChestType Type { get; set; }
        public long Reward { get; set; }
    }
}
