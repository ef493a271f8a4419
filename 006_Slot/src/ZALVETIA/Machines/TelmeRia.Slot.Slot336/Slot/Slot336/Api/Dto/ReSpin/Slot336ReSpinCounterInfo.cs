/*
 * One re-spin counter: its id, its current count and a Reset flag; Slot336MaasReSpins holds a list
 * of these.
 */
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin
{
    [UsedImplicitly]
    public class Slot336ReSpinCounterInfo
    {
        public int ReSpinCounterId { get; set; }
        public int ReSpinCount { get; set; }
        public bool Reset { get; set; }
    }
}
