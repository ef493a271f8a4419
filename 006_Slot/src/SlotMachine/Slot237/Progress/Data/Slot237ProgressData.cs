/*
 * Carries the visible reel grid as nested id lists, plus the progressive states of one spin
 * response.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot237.Progress.Data
{
    public class Slot237ProgressData
    {
        public List<List<int>> ViewReels { get; set; }
        
        public IList<ProgressiveState> ProgressiveStates { get; set; }
    }
}
