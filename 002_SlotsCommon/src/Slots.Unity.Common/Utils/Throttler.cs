/*
 * Debounces an action: each Fire restarts a one-shot timer, so the action runs once after the
 * timeout passes with no further Fire. For example, with 300 ms and Fire calls at 0, 100 and 200
 * ms, the action runs once at about 500 ms.
 */
using System;
using System.Threading;
using Slots.Common;

namespace Slots.Common
{
    public class Throttler : IDisposable
    {
        private readonly TimeSpan _timeout;
        private readonly Action _action;

        private readonly SynchronizationContext _syncContext;
        private ITimer _timer;

        public Throttler(TimeSpan timeout, SynchronizationContext synchronizationContext, Action action)
        {
            _timeout = timeout;
            _action = action;
            _syncContext = synchronizationContext;
        }

        public void Fire()
        {
            if (_timer == null)
            {
                // The timer is created on the first Fire through TimerHelper.Provider, so
                // Initialize must have run by then.
                _timer = TimerHelper.Provider.CreateTimer(_timeout.TotalMilliseconds);
                _timer.AutoReset = false;
                _timer.Elapsed += (a, b) => _action();
                _timer.SynchronizingObject = _syncContext;
            }
            _timer.Stop();
            _timer.Start();
        }

        public void Dispose()
        {
            if (_timer != null)
            {
                _timer.Dispose();
            }
        }
    }
}
