/*
 * Keeps the ordered history of paytable states for the re-spin feature. GetLast returns null while
 * the history is empty, for example after ClearStates.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Paytable
{
    public class Slot290PaytableStateHolder
    {
        private readonly List<Slot290PaytableState> _states;

        public Slot290PaytableStateHolder()
        {
            _states = new List<Slot290PaytableState>();
        }

        public void SaveState(Slot290PaytableState state)
        {
            _states.Add(state);
        }

        public Slot290PaytableState GetLast()
        {
            return _states.LastOrDefault();
        }

        public void ClearStates()
        {
            _states.Clear();
        }
    }
}
