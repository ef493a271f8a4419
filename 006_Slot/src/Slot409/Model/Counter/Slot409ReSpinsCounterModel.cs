/*
 * Holds one re-spin count and its total amount.
 */
namespace TelmeRia.Slot.Slot.Slot409.Model.Counter
{
    public class Slot409ReSpinsCounterModel
    {
        public int ReSpinCount { get; set; }
        public int ReSpinTotalAmount { get; set; }

        /// <summary>
        /// Default is one static instance shared by every reader, with both values at 0. Writes to
        /// it change what all readers see.
        /// </summary>
        public static Slot409ReSpinsCounterModel Default = new Slot409ReSpinsCounterModel();
    }
}
