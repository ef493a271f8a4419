/*
 * Wraps an action as an IDisposable, so leaving a using block runs it; NullDisposable does
 * nothing.
 */
using System;

namespace Slots.Common.Helpers
{
    public sealed class DisposableAction : IDisposable
    {
        private readonly Action _action;

        public static readonly DisposableAction NullDisposable = new DisposableAction(() => {});

        public DisposableAction(Action action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            _action = action;
        }

        /// <summary>
        /// Every Dispose call runs the action again; there is no once-only guard.
        /// </summary>
        public void Dispose()
        {
            _action();
        }
    }
}
