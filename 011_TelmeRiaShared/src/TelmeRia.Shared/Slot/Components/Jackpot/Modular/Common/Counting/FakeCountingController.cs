/*
 * Keeps a flag for whether fake counting is on, raising Enabled or Disabled whenever it is
 * switched. It starts enabled.
 */
using System;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Counting
{
    public class FakeCountingController : IFakeCountingController, IFakeCountingObserver, IDisposable
    {
        public bool IsEnabled { get; private set; }

        public event Action Enabled;

        public event Action Disabled;

        public FakeCountingController()
        {
            IsEnabled = true;
        }

        public void Enable()
        {
            IsEnabled = true;
            // The event fires on every call, even when the controller is already enabled.
            Enabled?.Invoke();
        }

        public void Disable()
        {
            IsEnabled = false;
            Disabled?.Invoke();
        }

        public void Dispose()
        {
            // Once subscribers are cleared, Enable and Disable still change IsEnabled but notify
            // no one.
            Enabled = null;
            Disabled = null;
        }

    }
}
