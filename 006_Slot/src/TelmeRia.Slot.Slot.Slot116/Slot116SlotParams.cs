using TelmeRia.Slot.Slot.Slot94;

namespace TelmeRia.Slot.Slot.Slot116
{
    /// <summary>
    /// Machine 116's slot params: Slot116BuilderModule builds it on slot 94's infrastructure (94's components, dancers
    /// and footer), so its reels are 94's (five reels of four rows, the two dancers as 4-high wilds, low icons 5 to 11).
    /// </summary>
    internal class Slot116SlotParams : Slot94SlotParams
    {
    }
}
