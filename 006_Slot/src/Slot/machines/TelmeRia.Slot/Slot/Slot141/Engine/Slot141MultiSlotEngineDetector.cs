/*
 * Decides whether the engines used in free-spin mode 1 are active, using the current response and,
 * when given, the previous one. View reels are ignored.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;

namespace TelmeRia.Slot.Slot.Slot141.Engine
{
    public class Slot141MultiSlotEngineDetector : IActivityEngineDetector
    {
        protected bool IsActive(SpinResponse current)
        {
            return current.FreeSpins.Count > 0 && current.freeSpinModeId == 1;
        }
        
        protected bool IsFreeSpinsStart(SpinResponse current, SpinResponse previous)
        {
            return current.FreeSpins.Count > 0 && previous.FreeSpins.Count == 0;
        }

        protected bool IsFreeSpinsEnd(SpinResponse current, SpinResponse previous)
        {
            return current.FreeSpins.Count == 0 && previous.FreeSpins.Count > 0 && previous.freeSpinModeId == 1;
        }

        public virtual bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            // Without a previous response, only the current one is checked: mode 1 with free spins
            // remaining.
            if (previous == null) return IsActive(current);
            // On the spin where free spins begin (previous had none), this returns false even in
            // mode 1. On the spin where mode-1 free spins end, it still returns true. Otherwise it
            // follows the current response.
            return !IsFreeSpinsStart(current, previous) && (IsFreeSpinsEnd(current, previous) || IsActive(current));
        }
    }
}
