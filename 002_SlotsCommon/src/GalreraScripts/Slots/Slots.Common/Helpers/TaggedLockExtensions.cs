using System.Runtime.CompilerServices;

namespace Slots.Common.Helpers
{
    public static class TaggedLockExtensions
    {
        public static TaggedLock LockTagged(object lockedObject, [CallerFilePath] string filePath = "", [CallerMemberName] string functionName = "")
        {
            return new TaggedLock(TagHelper.GetTag(filePath, functionName), lockedObject);
        }
    }
}
