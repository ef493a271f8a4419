using System;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Utils
{
    // This class was crated because System.Threading.Timer is not available in PCL,
    // so we created out own implementation.
    public sealed class TimerPcl : CancellationTokenSource
    {
        /// <summary>
        /// Creates a new timer.
        /// </summary>
        /// <param name="callback">The callback to call after the specified amount of time.</param>
        /// <param name="millisecondsDueTime">The amount of time to wait before calling the callback.</param>
        /// <param name="millisecondsPeriod">The amount of time to wait between calling the callback.</param>
        /// <param name="waitForCallbackBeforeNextPeriod">Specify whether you want to wait for callback to finish before waiting another period.</param>
        public TimerPcl(Func<Task> callback, int millisecondsDueTime, int millisecondsPeriod, bool waitForCallbackBeforeNextPeriod = false)
        {
            // This doesn't work because apparently it won't stay on another SynchronizationContext after
            // awaiting "Task.Delay". Use of ConfigureAwait(false) is needed.
            Task.Delay(millisecondsDueTime, this.Token).ContinueWith(async (t, s) =>
            {
                var tuple = (Tuple<Func<Task>>)s;

                while (!Token.IsCancellationRequested)
                {
                    if (waitForCallbackBeforeNextPeriod)
                    {
                        await tuple.Item1();
                    }
                    else
                    {
                        Task.Run(() => tuple.Item1());
                    }

                    // "The await keyword isn't helping you here. Just use t = Task.Delay(...) later on and then the problem disappears"
                    // see: https://stackoverflow.com/questions/11623437/awaiting-task-delay-after-context-switching
                    await Task.Delay(millisecondsPeriod, this.Token).ConfigureAwait(false);
                }
            }, Tuple.Create(callback), CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Cancel();
            }
            base.Dispose(disposing);
        }
    }
}
