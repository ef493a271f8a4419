/*
 * Keeps the running free-spin and re-spin totals and forwards display changes to an
 * ISlot290Counter. Entering a display state writes that mode's stored total to the total text. The
 * current-spin number changes only through UpdateCurrentSpins and ClearCounter.
 */
using System;

namespace TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter
{
    public class Slot290CounterController : IDisposable
    {
        private readonly ISlot290Counter _counter;
        /// <summary>
        /// The free-spin total adds up across AddFreeSpins calls, while UpdateReSpins replaces the
        /// re-spin total outright.
        /// </summary>
        private int _totalFreeSpinCount;
        private int _totalReSpinCount;

        public Slot290CounterController(ISlot290Counter counter)
        {
            _counter = counter;
        }
        
        public void Hide()
        {
            _counter.Hide();
        }

        public void FreeSpinsState()
        {
            _counter.FreeSpinsState();
            _counter.SetTotalCounter(_totalFreeSpinCount);
        }

        public void ReSpinsState()
        {
            _counter.ReSpinsState();
            _counter.SetTotalCounter(_totalReSpinCount);
        }
        
        public void UpdateCurrentSpins(int count)
        {
            _counter.SetCurrentCounter(count);
        }
        
        public void AddFreeSpins(int count)
        {
            _totalFreeSpinCount += count;
            _counter.SetTotalCounter(_totalFreeSpinCount);
        }
        
        public void UpdateReSpins(int count)
        {
            _totalReSpinCount = count;
            _counter.SetTotalCounter(_totalReSpinCount);
        }

        /// <summary>
        /// Resets both totals to 0 and the current text to 1. The total text keeps its old value
        /// until a state or total method writes it again.
        /// </summary>
        public void ClearCounter()
        {
            _totalFreeSpinCount = 0;
            _totalReSpinCount = 0;
            _counter.SetCurrentCounter(1);
        }

        public void Dispose()
        {
            _counter?.Dispose();
        }
    }
}
