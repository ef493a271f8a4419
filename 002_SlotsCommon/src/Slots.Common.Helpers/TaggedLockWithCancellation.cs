/*
 * Adds tagging and hold-time tracking on top of LockWithCancellation. ExecuteWithCancellationAsync
 * flags main-thread use and awaits the inner lock with the chosen ExecuteLockType. It then stamps
 * LockTime and registers the instance in a static dictionary keyed by its hash code. Dispose logs
 * holds longer than 30 seconds, disposes the inner lock handle and unregisters. If the request is
 * cancelled, or refused under FirstOnly, OperationCanceledException propagates before anything is
 * registered.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Core.SemaphoreUtils;
using JetBrains.Annotations;
using Slots.Common.Utils;
using XLog;

namespace Slots.Common.Helpers
{
    public class TaggedLockWithCancellation : IDisposable
    {
        private const int LongLockThresholdSeconds = 30;
        private static Logger Log = LogManager.Default.GetLogger("TaggedLockWithCancellation");
        private static readonly ConcurrentDictionary<int, TaggedLockWithCancellation> _currentLocks = new ConcurrentDictionary<int, TaggedLockWithCancellation>();
        private readonly LockWithCancellation _lock;
        /// <summary>
        /// This is set only after the inner lock is acquired, and Dispose calls Dispose on it, so
        /// Dispose pairs with a successful ExecuteWithCancellationAsync.
        /// </summary>
        private SemaphoreReleaseDisposable _disposableLock;
        public static event Action<string> OnMainThreadUsed;

        public static ConcurrentDictionary<int, TaggedLockWithCancellation> CurrentLocks => _currentLocks;

        public static System.Collections.Generic.IList<string> CurrentLocksInfo
        {
            get { return _currentLocks.Select(pair => $"{pair.Value.Tag} - ({(DateTime.UtcNow - pair.Value.LockTime).TotalSeconds:F2}s)").ToArray(); }
        }

        public DateTime LockTime { get; private set; }

        public string Tag { get; private set; }

        public TaggedLockWithCancellation(LockWithCancellation lockWithCancellation, string tag)
        {
            _lock = lockWithCancellation ?? throw new ArgumentNullException(nameof(lockWithCancellation));
            Tag = tag;
        }

        [MustDisposeResource]
        [SuppressMessage("ReSharper", "PossibleInvalidOperationException", Justification = "Recursive call can never happen.")]
        public async Task<TaggedLockWithCancellation> ExecuteWithCancellationAsync(ExecuteLockType executeLockType = ExecuteLockType.FirstAndLast)
        {
            Guard.ExecuteIfOnThread(ThreadType.Main, () =>
            {
                OnMainThreadUsed?.Invoke(Tag);
                Log.Error("[Tagged Guard] - Main thread should not be used for locking - " + Tag);
            });
            
            _disposableLock = await _lock.ExecuteWithCancellationAsync(executeLockType);

            LockTime = DateTime.UtcNow;
            TryAddTag();

            return this;
        }

        private void TryAddTag()
        {
            var tagValue = GetHashCode();
            
            // An entry already present under this instance's hash code is logged as a recursive
            // call and left unchanged.
            if (_currentLocks.ContainsKey(tagValue))
            {
                Log.Error($"Recursive call detected by blocking call on tag {Tag}.");
                return;
            }

            _currentLocks.TryAdd(tagValue, this);
        }

        public void Dispose()
        {
            // LockTime is stamped after acquisition, so the duration counts only time held, not
            // time spent waiting.
            var lockDuration = DateTime.UtcNow - LockTime;

            if (lockDuration.TotalSeconds > LongLockThresholdSeconds)
            {
                Log.Warn($"Lock with tag {Tag} was held for {lockDuration.TotalSeconds:F2} seconds.");
            }
            
            _disposableLock.Dispose();
            _currentLocks.TryRemove(GetHashCode(), out _);
        }
    }
}
