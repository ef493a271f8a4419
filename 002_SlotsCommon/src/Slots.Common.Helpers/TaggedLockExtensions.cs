/*
 * Wraps any object in a TaggedLock whose tag is built from the calling file path and member name.
 */
using System.Runtime.CompilerServices;

namespace Slots.Common.Helpers
{
    public static class TaggedLockExtensions
    {
        /// <summary>
        /// The compiler fills both defaults at each call site, so callers normally pass only the
        /// object.
        /// </summary>
        public static TaggedLock LockTagged(this object lockedObject, [CallerFilePath] string filePath = "", [CallerMemberName] string functionName = "")
        {
            return new TaggedLock(TagHelper.GetTag(filePath, functionName), lockedObject);
        }
    }
}
