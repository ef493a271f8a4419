/*
 * Entry points that create a TaggedSemaphoreLock tagged "File - Member" from caller info the
 * compiler supplies, acquire it, and return it for the caller to dispose. LockWithTag blocks,
 * while the two LockWithTagAsync overloads await, one of them with a cancellation token.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Helpers
{
    public static class TaggedSemaphoreLockExtensions
    {
        public static TaggedSemaphoreLock LockWithTag(this SemaphoreSlim @this, [CallerFilePath] string filePath = "", [CallerMemberName] string functionName = "")
        {
            var tag = TagHelper.GetTag(filePath, functionName);
            var tagged = new TaggedSemaphoreLock(@this, tag);

            tagged.Wait();
            return tagged;
        }

        public static async Task<TaggedSemaphoreLock> LockWithTagAsync(this SemaphoreSlim @this, [CallerFilePath] string filePath = "", [CallerMemberName] string functionName = "")
        {
            try
            {
                var tag = TagHelper.GetTag(filePath, functionName);
                var tagged = new TaggedSemaphoreLock(@this, tag);

                await tagged.WaitAsync();
                return tagged;
            }
            catch (ObjectDisposedException)
            {
                throw new OperationCanceledException();
            }
        }

        public static async Task<TaggedSemaphoreLock> LockWithTagAsync(this SemaphoreSlim @this, CancellationToken token, [CallerFilePath] string filePath = "", [CallerMemberName] string functionName = "")
        {
            try
            {
                var tag = TagHelper.GetTag(filePath, functionName);
                var tagged = new TaggedSemaphoreLock(@this, tag);

                // A cancelled token surfaces as OperationCanceledException unchanged, and no tag
                // is registered.
                await tagged.WaitAsync(token);
                return tagged;
            }
            catch (ObjectDisposedException)
            {
                throw new OperationCanceledException();
            }
        }
    }
}
