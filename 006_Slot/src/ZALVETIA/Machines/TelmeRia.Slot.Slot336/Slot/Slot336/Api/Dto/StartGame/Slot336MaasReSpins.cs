/*
 * Re-spin state sent with the start-game, spin and re-spin replies: a list of mode names and a
 * list of counters.
 */
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using JetBrains.Annotations;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame
{
    [UsedImplicitly]
    public class Slot336MaasReSpins
    {
        public List<string> ReSpinModes { get; set; }
        public List<Slot336ReSpinCounterInfo> ReSpinCounters { get; set; }
    }
}
