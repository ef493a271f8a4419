using System;
using System.Threading;

namespace Slots.Common.Utils
{
    /// <summary>
    /// Knows the main and the game thread (set once at start) and checks on which of them code runs.
    /// </summary>
    public static class Guard
    {
        private static int _mainThreadId = -1;
        private static int _gameThreadId = -1;

        public static void Initialize(int mainThreadId, int gameThreadId)
        {
            _mainThreadId = mainThreadId;
            _gameThreadId = gameThreadId;
        }

        public static bool IsOnThread(ThreadType threadType)
        {
            var id = Thread.CurrentThread.ManagedThreadId;
            switch (threadType)
            {
                case ThreadType.Main: return id == _mainThreadId;
                case ThreadType.Game: return id == _gameThreadId;
                default: return id != _mainThreadId && id != _gameThreadId;
            }
        }

        public static void EnsureThread(ThreadType threadType)
        {
            if (_mainThreadId != -1 && !IsOnThread(threadType))
                throw new InvalidOperationException($"Expected to run on the {threadType} thread, but runs on thread {Thread.CurrentThread.ManagedThreadId}.");
        }

        public static void ExecuteIfOnThread(ThreadType threadType, Action action)
        {
            if (_mainThreadId != -1 && IsOnThread(threadType))
                action();
        }
    }
}
