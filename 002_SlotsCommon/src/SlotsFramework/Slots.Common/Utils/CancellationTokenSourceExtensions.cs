/*
 * Cancellation helpers for CancellationTokenSource that accept null and log, rather than throw,
 * when the source is already disposed.
 */
using JetBrains.Annotations;
using XLog;
using System;
using System.Threading;
using System.Runtime.CompilerServices;

namespace Slots.Common.Utils
{
    public static class CancellationTokenSourceExtensions
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CancellationTokenSourceExtensions));
      
        public static void CancelSafe(this CancellationTokenSource cancellationTokenSource,
            [CallerMemberName] string callerName = "")
        {
            // Null or already-cancelled sources are skipped, so repeated calls cancel at most
            // once.
            if (cancellationTokenSource == null || cancellationTokenSource.IsCancellationRequested)
            {
                return;
            }

            // Only ObjectDisposedException is caught; exceptions thrown by registered callbacks
            // still propagate.
            try
            {
                cancellationTokenSource.Cancel();
            }
            catch (ObjectDisposedException)
            {
                // callerName is filled in by the compiler through CallerMemberName and names the
                // calling member.
                Log.Error("Trying to cancel already disposed CancellationTokenSource from " + callerName);
            }
        }

        public static void CancelAndDisposeSafe(this CancellationTokenSource cancellationTokenSource,
            [CallerMemberName] string callerName = "")
        {
            cancellationTokenSource.CancelSafe(callerName);
            // Disposes even when CancelSafe skipped cancelling; the ?. makes a null source a
            // no-op.
            cancellationTokenSource?.Dispose();
        }
    }
}
