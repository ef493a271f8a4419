/*
 * Holds a shared locked flag and raises StateChanged with the new value on each SetLocked call,
 * even when it is unchanged.
 */
using System;

namespace TelmeRia.Slot.Slot.Slot263.Footer
{
    public class FooterLockerBridge
    {
        public event Action<bool> StateChanged;

        public bool IsLocked { get; private set; }

        public void SetLocked(bool locked)
        {
            IsLocked = locked;
            StateChanged?.Invoke(locked);
        }
    }
}
