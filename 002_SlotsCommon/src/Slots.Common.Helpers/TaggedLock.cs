/*
 * Wraps Monitor.Enter and Exit on a given object in a disposable that records who holds the lock
 * and since when. The constructor flags use on the main thread with an event and an error log,
 * then blocks until the monitor is taken. It stamps LockTime and registers the instance in a
 * static dictionary keyed by its hash code. Dispose warns about holds over 30 seconds, exits the
 * monitor and unregisters. CurrentLocks and CurrentLocksInfo let diagnostics list the locks
 * currently held, with their ages.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Slots.Common.Utils;
using XLog;

namespace Slots.Common.Helpers
{
    public class TaggedLock : IDisposable
    {
        private const int LongLockThresholdSeconds = 30;
        private static Logger Log = LogManager.Default.GetLogger("TaggedLock");
        private readonly object _lockObject;
        private static readonly ConcurrentDictionary<int, TaggedLock> _currentLocks = new ConcurrentDictionary<int, TaggedLock>();
        private bool _isDisposed;
        /// <summary>
        /// Monitor.Enter sets this through ref, and it guards Exit so the monitor is exited at most
        /// once per instance.
        /// </summary>
        private bool _lockTaken;
        public static event Action<string> OnMainThreadUsed;

        public static ConcurrentDictionary<int, TaggedLock> CurrentLocks => _currentLocks;

        public static System.Collections.Generic.IList<string> CurrentLocksInfo
        {
            // Each entry reads like "Foo - Run - (12.34s)", with the age measured from LockTime to
            // now.
            get { return _currentLocks.Select(pair => $"{pair.Value.Tag} - ({(DateTime.UtcNow - pair.Value.LockTime).TotalSeconds:F2}s)").ToArray(); }
        }

        public DateTime LockTime { get; private set; }

        public string Tag { get; private set; }

        public TaggedLock(string tag, object lockObject)
        {
            Tag = tag;

            _lockObject = lockObject ?? throw new ArgumentNullException(nameof(lockObject));
            
            Guard.ExecuteIfOnThread(ThreadType.Main, () =>
            {
                OnMainThreadUsed?.Invoke(Tag);
                Log.Error("[Tagged Guard] - Main thread should not be used for locking - " + Tag);
            });
            
            System.Threading.Monitor.Enter(_lockObject, ref _lockTaken);
            LockTime = DateTime.UtcNow;
            TryAddTag();
        }

        public void Dispose()
        {
            // Repeat Dispose calls return here, so the monitor is not exited twice and the warning
            // is not logged twice.
            if (_isDisposed)
            {
                return;
            }

            var lockDuration = DateTime.UtcNow - LockTime;

            if (lockDuration.TotalSeconds > LongLockThresholdSeconds)
            {
                Log.Warn($"Lock with tag {Tag} was held for {lockDuration.TotalSeconds:F2} seconds.");
            }

            if (_lockTaken)
            {
                System.Threading.Monitor.Exit(_lockObject);
                _lockTaken = false;
            }
            
            ClearTag();
            _isDisposed = true;
        }
        
        private void TryAddTag()
        {
            var tagValue = GetHashCode();

            if (!_currentLocks.ContainsKey(tagValue))
            {
                _currentLocks.TryAdd(tagValue, this);
            }
        }
        
        private void ClearTag()
        {
            _currentLocks.TryRemove(GetHashCode(), out _);
        }
    }
}
