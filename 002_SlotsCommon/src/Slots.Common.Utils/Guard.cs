using System;
using System.Threading;
using XLog;

namespace Slots.Common.Utils
{
    /// <summary>
    /// Knows the main and game threads (given at start) and checks which kind of thread the code runs on.
    /// </summary>
    public static class Guard
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Guard));
        private static int _mainThreadId;
        private static int _gameThreadId;

        public static void Initialize(int mainThreadId, int gameThreadId)
        {
            _mainThreadId = mainThreadId;
            _gameThreadId = gameThreadId;
        }

        public static bool IsOnThread(ThreadType threadType)
        {
            if (_mainThreadId == 0) return false;
            var id = Thread.CurrentThread.ManagedThreadId;
            switch (threadType)
            {
                case ThreadType.Main: return id == _mainThreadId;
                case ThreadType.Game: return id == _gameThreadId;
                default: return id != _mainThreadId && id != _gameThreadId;
            }
        }

        /// <summary>Logs an error when the code runs on another kind of thread (once the threads are known).</summary>
        public static void EnsureThread(ThreadType threadType)
        {
            if (_mainThreadId != 0 && !IsOnThread(threadType))
                Log.Error($"Expected to run on the {threadType} thread, runs on thread {Thread.CurrentThread.ManagedThreadId}");
        }

        public static void ExecuteIfOnThread(ThreadType threadType, Action action)
        {
            if (IsOnThread(threadType)) action();
        }
    }
}
