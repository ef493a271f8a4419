/*
 * Tags a SemaphoreSlim acquisition with a label and a start time, so long or stuck holds can be
 * seen. Wait or WaitAsync flags main-thread use, takes one slot, stamps LockTime and registers the
 * instance in a static dictionary keyed by its hash code. Dispose warns about holds over 30
 * seconds, releases one slot and unregisters. Construction does not acquire anything, and Dispose
 * releases without checking, so each Dispose pairs with exactly one successful Wait or WaitAsync.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Utils;
using XLog;

namespace Slots.Common.Helpers
{
    public class TaggedSemaphoreLock : IDisposable
    {
        private const int LongLockThresholdSeconds = 30;
        private static Logger Log = LogManager.Default.GetLogger("TaggedSemaphoreLock");
        private static readonly ConcurrentDictionary<int, TaggedSemaphoreLock> _currentLocks = new ConcurrentDictionary<int, TaggedSemaphoreLock>();
        private readonly SemaphoreSlim _semaphore;
        public static event Action<string> OnMainThreadUsed;

        public static ConcurrentDictionary<int, TaggedSemaphoreLock> CurrentLocks => _currentLocks;

        public static System.Collections.Generic.IList<string> CurrentLocksInfo
        {
            // Each entry reads like "Foo - Run - (3.50s)", with the age measured from LockTime to
            // now.
            get { return _currentLocks.Select(pair => $"{pair.Value.Tag} - ({(DateTime.UtcNow - pair.Value.LockTime).TotalSeconds:F2}s)").ToArray(); }
        }

        public string Tag { get; private set; }

        public DateTime LockTime { get; private set; }

        public TaggedSemaphoreLock(SemaphoreSlim semaphore, string tag)
        {
            _semaphore = semaphore ?? throw new ArgumentNullException(nameof(semaphore));
            Tag = tag;
        }

        public void Wait()
        {
            Guard.ExecuteIfOnThread(ThreadType.Main, () =>
            {
                OnMainThreadUsed?.Invoke(Tag);
                Log.Error("[Tagged Guard] - Main thread should not be used for locking - " + Tag);
            });
            
            _semaphore.Wait();
            
            LockTime = DateTime.UtcNow;
            TryAddTag();
        }

        public async Task WaitAsync(CancellationToken token = default)
        {
            Guard.ExecuteIfOnThread(ThreadType.Main, () =>
            {
                OnMainThreadUsed?.Invoke(Tag);
                Log.Error("[Tagged Guard] - Main thread should not be used for locking - " + Tag);
            });
            
            // If the token is cancelled during the wait, the exception leaves before LockTime is
            // set or the instance is registered, so the dictionary is unchanged.
            await _semaphore.WaitAsync(token);
            
            LockTime = DateTime.UtcNow;
            TryAddTag();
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
            // A hold of 45 seconds logs a warning, while a hold of 30 seconds or less does not.
            var lockDuration = DateTime.UtcNow - LockTime;
            
            if (lockDuration.TotalSeconds > LongLockThresholdSeconds)
            {
                Log.Warn($"Lock with tag {Tag} was held for {lockDuration.TotalSeconds:F2} seconds.");
            }

            _semaphore?.Release();
            _currentLocks.TryRemove(GetHashCode(), out _);
        }
    }
}
