/*
 * Tagged entry point for LockWithCancellation. It builds a "File - Member" tag from the caller
 * path and member name that the compiler supplies, and wraps the lock in a
 * TaggedLockWithCancellation. It waits until the lock is acquired and returns the wrapper for the
 * caller to dispose.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Core.SemaphoreUtils;
using JetBrains.Annotations;

namespace Slots.Common.Helpers
{
    public static class TaggedLockWithCancellationExtensions
    {
        [MustDisposeResource]
        [SuppressMessage("ReSharper", "PossibleInvalidOperationException", Justification = "Recursive call can never happen.")]
        public static async Task<TaggedLockWithCancellation> ExecuteWithCancellationTaggedAsync(this LockWithCancellation @lock, ExecuteLockType executeLockType = ExecuteLockType.FirstAndLast, [CallerFilePath] string filePath = "", [CallerMemberName] string functionName = "")
        {
            var tag = TagHelper.GetTag(filePath, functionName);
            var tagged = new TaggedLockWithCancellation(@lock, tag);

            await tagged.ExecuteWithCancellationAsync(executeLockType);

            return tagged;
        }
    }
}
