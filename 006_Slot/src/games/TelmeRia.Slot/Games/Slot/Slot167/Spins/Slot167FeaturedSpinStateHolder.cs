/*
 * Shared mutable state for featured spins: the next-spin flag, the scatter retrigger flag, and a
 * count of auto spins.
 */
namespace TelmeRia.Slot.Slot.Slot167.Spins
{
    public class Slot167FeaturedSpinStateHolder
    {
        public bool IsNextSpinFeatured { get; set; }
        public bool IsScatterRetriggered { get; set; }
        public long AutoSpinCount { get; set; }
    }
}
