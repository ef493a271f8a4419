/*
 * Maps string keys to lists of jackpot ids under JackpotsData.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins
{
    public class Slot376RedFreeSpinJackpotsData
    {
        public Dictionary<string, List<int>> JackpotsData { get; set; }
    }
}
