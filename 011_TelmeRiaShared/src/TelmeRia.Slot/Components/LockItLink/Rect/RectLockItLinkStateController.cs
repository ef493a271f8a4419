/*
 * Keeps the last two stack lists: each UpdateAsync moves the current list into PreviousSet and
 * stores the given one, all synchronously.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Components.CommonInterfaces;

namespace TelmeRia.Slot.Components.LockItLink.Rect
{
    /// <summary>
    /// The lock-it-link stacks on the reels: the set of the last update and the one before it.
    /// </summary>
    public class RectLockItLinkStateController : IStateController<RectLockItLinkStackItem>
    {
        public bool IsActive { get; set; }

        public IList<RectLockItLinkStackItem> CurrentSet { get; private set; } = new List<RectLockItLinkStackItem>();

        public IList<RectLockItLinkStackItem> PreviousSet { get; private set; } = new List<RectLockItLinkStackItem>();

        public Task UpdateAsync(IList<RectLockItLinkStackItem> items, CancellationToken token)
        {
            // Only references move, so the caller's list itself becomes CurrentSet.
            PreviousSet = CurrentSet;
            CurrentSet = items;
            return Task.FromResult(0);
        }

        public void Reset()
        {
            // Fresh empty lists replace the old ones, so lists read out before Reset keep their
            // items.
            PreviousSet = new List<RectLockItLinkStackItem>();
            CurrentSet = new List<RectLockItLinkStackItem>();
        }
    }
}
