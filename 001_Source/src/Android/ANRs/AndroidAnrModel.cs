/*
 * Captures a snapshot of all Java threads when a hang is detected and formats it for reporting.
 * Create reads the main looper thread's stack separately. It then builds a model for every other
 * thread from the all-stack-traces map and splits them into threads with and without frames, each
 * group sorted by thread id. The dump text covers the main thread and threads with frames, while
 * the thread list names all threads. The process working set is recorded as text alongside.
 */
using Java.Lang;
using System;
using System.Linq;
using System.Text;
using XLog;
using Math = System.Math;
using Environment = Android.OS.Environment;
using StatFs = Android.OS.StatFs;
using System.Diagnostics;
using Android.OS;
using ZALVETIA.Common.Analytics.ANRs;
using Debug = System.Diagnostics.Debug;
using Process = System.Diagnostics.Process;
using StringBuilder = System.Text.StringBuilder;

namespace ZALVETIA.Android.Common.ANRs
{
    internal class AndroidAnrModel : AnrModel
    {
        #region Public properties
        public AndroidThreadModel MainThread { get; set; }
        public AndroidThreadModel[] ThreadsWithEmptyStackTraces { get; set; }
        public AndroidThreadModel[] ThreadsWithNonEmptyStackTraces { get; set; }
        #endregion

        #region AnrModel implementation
        /// <summary>
        /// The main thread comes first, then threads with frames in id order. Threads with empty
        /// stacks are left out here but appear in GetThreadsList.
        /// </summary>
        public override string GetThreadsDump()
        {
            var threadsDump = new StringBuilder();
            
            PopulateThreadDump(threadsDump, MainThread);
            foreach (var thread in ThreadsWithNonEmptyStackTraces)
            {
                PopulateThreadDump(threadsDump, thread);
            }
            
            return threadsDump.ToString();
        }
        
        public override string GetThreadsList()
        {
            var threadsDump = new StringBuilder();
            // Order is main thread, then threads with frames, then threads without frames, each
            // group in the id order set by Create.
            threadsDump.AppendLine(MainThread.ThreadDescription);
            foreach (var thread in ThreadsWithNonEmptyStackTraces)
            {
                threadsDump.AppendLine(thread.ThreadDescription);
            }

            foreach (var thread in ThreadsWithEmptyStackTraces)
            {
                threadsDump.AppendLine(thread.ThreadDescription);
            }
            
            return threadsDump.ToString();
        }
        
        public override string GetMainThreadStackTrace()
        {
            return MainThread.ThreadStackTrace;
        }
        #endregion

        #region Static methods
        public static AndroidAnrModel Create(TimeSpan timeWithoutResponse, TimeSpan loopCycleTime, int anrOrdinalNumber)
        {
            // The main thread's stack is read on its own, before the map, so it is reported even
            // if the map lacks it.
            var mainThread = global::Android.OS.Looper.MainLooper.Thread;
            var mainThreadStackTrace = mainThread.GetStackTrace();
            
            // Copied into a dictionary so the main thread can be removed and is not reported
            // twice.
            var threadsToStackTraces = Thread.AllStackTraces.ToDictionary(pair => pair.Key, pair => pair.Value);
            if (threadsToStackTraces.ContainsKey(mainThread))
            {
                threadsToStackTraces.Remove(mainThread);
            }

            var allThreads = threadsToStackTraces.Select(pair => Create(pair.Key, pair.Value)).ToArray();
            // Threads whose formatted trace is empty go to this group. Sorting is by id: threads
            // 12, 3 and 7 come out as 3, 7, 12.
            var threadsWithEmptyStackTraces = allThreads
                .Where(t => t.IsStackTraceEmpty)
                .OrderBy(t => t.ThreadId)
                .ToArray();
            var threadsWithNonEmptyStackTraces = allThreads
                .Where(t => !t.IsStackTraceEmpty)
                .OrderBy(t => t.ThreadId)
                .ToArray();
            
            var mainThreadModel = Create(mainThread, mainThreadStackTrace);

            // TotalRam is filled from the process working set via GetTotalRam.
            return new AndroidAnrModel
            {
                TimeWithoutResponse = timeWithoutResponse,
                LoopCycleTime = loopCycleTime,
                MainThread = mainThreadModel,
                ThreadsWithEmptyStackTraces = threadsWithEmptyStackTraces,
                ThreadsWithNonEmptyStackTraces = threadsWithNonEmptyStackTraces,
                OccuredTime = DateTime.UtcNow,
                OrdinalNumber = anrOrdinalNumber,
                TotalRam = GetTotalRam(),
            };
        }
        
        private static void PopulateThreadDump(StringBuilder threadsDump, AndroidThreadModel thread)
        {
            threadsDump.AppendLine(thread.ThreadDescription);
            threadsDump.AppendLine(thread.ThreadStackTrace);
        }
        
        private static AndroidThreadModel Create(Thread thread, StackTraceElement[] stackTraceElements)
        {
            string stackTrace;
            // Each frame goes on its own line, indented by two spaces. A thread with no frames
            // gets an empty string, which shows as empty=True in the description and makes
            // IsStackTraceEmpty true.
            if (stackTraceElements.Length > 0)
            {
                var sb = new StringBuilder();
                foreach (var element in stackTraceElements)
                {
                    sb.AppendLine($"  {element}");
                }

                stackTrace = sb.ToString();
            }
            else
            {
                stackTrace = string.Empty;
            }

            var description = $"thread={thread.Name}; (tid={thread.Id}; state={thread.GetState()}; priority={thread.Priority}; empty={string.IsNullOrEmpty(stackTrace)})";
            
            return new AndroidThreadModel
            {
                ThreadName = thread.Name,
                ThreadId = thread.Id, 
                ThreadDescription = description,
                ThreadStackTrace = stackTrace,
            };
        }

        private static string GetTotalRam()
        {
            try
            {
                var p = Process.GetCurrentProcess();
                p.Refresh();
                // Bytes are converted to megabytes by dividing by 1024 twice: 157286400 bytes
                // gives 150, returned as "150MB". The invariant culture keeps any decimal point as
                // a dot.
                var megabytes = p.WorkingSet64 / 1024f / 1024f;
                return megabytes.ToString(System.Globalization.CultureInfo.InvariantCulture) + "MB";
            }
            catch
            {
                // Any failure reading process memory yields N/A instead of stopping report
                // creation.
                return "N/A";
            }
        }
        #endregion
    }
}
