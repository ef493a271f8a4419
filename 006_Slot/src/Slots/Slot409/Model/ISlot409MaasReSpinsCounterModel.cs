/*
 * Settable re-spin count, re-spin total amount and a counters model for Slot409.
 */
using TelmeRia.Slot.Slot.Slot409.Model.Counter;

namespace TelmeRia.Slot.Slot.Slot409.Model
{
    public interface ISlot409MaasReSpinsCounterModel
    {
        int ReSpinCount { get; set; }
        int ReSpinTotalAmount { get; set; }
        Slot409ReSpinsCountersModel ReSpinsCountersModel { get; set; }
    }
}
