/*
 * A disposable counter that hides, switches between free spins and re-spins states, and sets
 * current and total values.
 */
using System;

namespace TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter
{
    public interface ISlot290Counter : IDisposable
    {
        void Hide();

        void FreeSpinsState();
        void ReSpinsState();

        void SetCurrentCounter(int count);
        void SetTotalCounter(int count);
    }
}
