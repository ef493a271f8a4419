/*
 * Wraps a list of red free-spin jackpot progression items as ProgressionData.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins
{
    public class Slot376RedFreeSpinProgressionData
    {
        public List<Slot376RedFreeSpinProgressionItem> ProgressionData { get; set; }
    }
}
