/*
 * Scope helpers for StopwatchManager. Measure and MeasureAsync open a tag, run the callback and
 * close the tag through a disposable, even when the callback throws. MeasureSession starts a
 * session and returns a disposable whose Dispose calls StopSession.
 */
using System;
using System.Threading.Tasks;
using Slots.Common.Helpers;

namespace Slots.Common.DeveloperTools.StopWatch
{
    public static class StopWatchManagerExtensions
    {
        public static void Measure(this StopwatchManager swm, string tag, Action action)
        {
            using (swm.Measure(tag))
            {
                action.Invoke();
            }
        }

        public static async Task MeasureAsync(this StopwatchManager swm, string tag,
            Func<Task> callable)
        {
            // The tag stays open across the awaited task, so its time includes waiting, not only
            // work.
            using (swm.Measure(tag))
            {
                await callable.Invoke();
            }
        }

        public static async Task<T> MeasureAsync<T>(this StopwatchManager swm, string tag,
            Func<Task<T>> callable)
        {
            using (swm.Measure(tag))
            {
                return await callable.Invoke();
            }
        }

        /// <summary>
        /// Throws before StartTag when the manager is null, so no tag is opened.
        /// </summary>
        private static IDisposable Measure(this StopwatchManager swm, string tag)
        {
            if (swm == null)
            {
                throw new ArgumentNullException(nameof(swm));
            }

            swm.StartTag(tag);
            // StopTag closes whichever tag is current. An inner Measure therefore ends the outer
            // tag, because StartTag closes it, and tags never nest.
            return new DisposableAction(() => swm.StopTag());
        }

        public static IDisposable MeasureSession(this StopwatchManager swm)
        {
            if (swm == null)
            {
                throw new ArgumentNullException(nameof(swm));
            }

            swm.StartSession();
            return new DisposableAction(() =>
            {
                swm.StopSession();
            });
        }
    }
}
