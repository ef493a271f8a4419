/*
 * A static front for error reporting that forwards each call to one ISentryHandler, set through
 * SetHandler; until a handler is set, each call does nothing. Configuration calls (dynamic config,
 * event aggregator, log file target, Initialize) and the tag and capture calls pass straight
 * through. CaptureAsyncVoidException adds filtering: it drops cancellations and any exception
 * whose stack trace was already reported, and tags the rest as async-void.
 */
using Core.Events;


using Slots.Common.Config;

using System;
using System.Collections.Concurrent;

using XLog.NET.Targets;

namespace Slots.Common.Sentry
{
    public static class SentryLogger
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("SentryLogger");
        /// <summary>
        /// Stack traces already reported from async void code; the byte value is unused, and the
        /// dictionary acts as a thread-safe set.
        /// </summary>
        private static readonly ConcurrentDictionary<string, byte> HandledExceptions = new ConcurrentDictionary<string, byte>();

        private static ISentryHandler SentryHandler;

        public static void SetHandler(ISentryHandler sentryHandler)
        {
            // Only the first non-null handler is kept; later calls are ignored.
            if (!IsInitialized)
            {
                SentryHandler = sentryHandler;
            }
        }

        public static bool IsInitialized => SentryHandler != null;

        public static void SetDynamicConfig(IDynamicConfig dynamicConfig)
        {
            SentryHandler?.SetDynamicConfig(dynamicConfig);
        }

        public static void SetEventAggregator(IEventAggregator eventAggregator)
        {
            SentryHandler?.SetEventAggregator(eventAggregator);
        }

        public static void SetLogFileTarget(SyncFileTarget target)
        {
            SentryHandler?.SetLogFileTarget(target);
        }

        public static void Initialize()
        {
            SentryHandler?.Initialize();
        }

        public static void SetTag(string tagName, string tagValue)
        {
            SentryHandler?.SetTag(tagName, tagValue);
        }

        public static void UnsetTag(string tagName)
        {
            SentryHandler?.UnsetTag(tagName);
        }

        public static void CaptureException(Exception ex)
        {
            SentryHandler?.CaptureException(ex);
        }

        public static void CaptureExceptionWithTags(Exception ex, Action<Action<string, string>> setTags)
        {
            SentryHandler?.CaptureExceptionWithTags(ex, setTags);
        }

        public static void CaptureAsyncVoidException(Exception ex)
        {
            try
            {
                // TryAdd fails for a stack trace seen before, so each distinct trace is reported
                // once. An exception that was never thrown has a null StackTrace, which makes
                // TryAdd throw, and that error is logged by the catch below.
                if (ex is OperationCanceledException ||
                    !HandledExceptions.TryAdd(ex.StackTrace, 0)) //Async void can be invoked multiple times 
                {
                    return;
                }
                
                CaptureExceptionWithTags(ex, setTag => { setTag("async-void", "exception"); });
            }
            catch (Exception e)
            {
                // Reporting errors are logged and swallowed, so callers never see them.
                Log.Error("Error while capturing async void exception", e);
            }
        }

    }


}
