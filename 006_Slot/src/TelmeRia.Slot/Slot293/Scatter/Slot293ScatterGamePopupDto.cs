/*
 * Carries the free-spins count and the scatter prize that the scatter popup shows.
 */
namespace TelmeRia.Slot.Slot.Slot293.Scatter
{
    public class Slot293ScatterGamePopupDto
    {
        public int FreeSpinsCount { get; set; }
        public long ScatterPrize { get; set; }
    }
}
