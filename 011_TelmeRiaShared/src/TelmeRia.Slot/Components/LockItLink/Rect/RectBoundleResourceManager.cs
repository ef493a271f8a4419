/*
 * Pools boundle scenes in one FIFO queue per Size. PrepareBoundlesAsync tops each size's queue up
 * to the number of times that size is asked for. TakeAsync dequeues a free boundle or creates one,
 * and Release detaches a boundle from its parent and queues it again under its BoundleSize. Reset
 * disposes only the boundles queued at that moment; boundles handed out and not released are not
 * tracked.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Components.LockItLink.Rect
{
    /// <summary>
    /// Keeps the lock-it-link boundles (the scene of a stack, one per size): prepares the ones a spin will need,
    /// hands one out for a stack and takes it back when the stack is gone.
    /// </summary>
    public class RectBoundleResourceManager
    {
        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly Dictionary<Size, Queue<IRectLockItLinkBoundle>> _free = new Dictionary<Size, Queue<IRectLockItLinkBoundle>>();

        public RectBoundleResourceManager(ISlotUiControlFactory uiControlFactory)
        {
            _uiControlFactory = uiControlFactory;
        }

        public async Task PrepareBoundlesAsync(IEnumerable<Size> sizes, CancellationToken token)
        {
            foreach (var group in sizes.GroupBy(s => s))
            {
                // Duplicates count: sizes 2x2, 2x2, 3x1 with one free 2x2 create one 2x2 and one
                // 3x1. A surplus gives a negative count, so nothing is made and nothing is
                // removed.
                var needed = group.Count() - GetFree(group.Key).Count;
                for (var i = 0; i < needed; i++)
                {
                    // Creations are awaited one after another.
                    GetFree(group.Key).Enqueue(await CreateAsync(group.Key, token));
                }
            }
        }

        public async Task<IRectLockItLinkBoundle> TakeAsync(Size size, CancellationToken token)
        {
            var free = GetFree(size);
            if (free.Count > 0)
            {
                return free.Dequeue();
            }

            return await CreateAsync(size, token);
        }

        public virtual void Release(IRectLockItLinkBoundle boundle)
        {
            if (boundle.BoundleRoot.Parent is ContainerNode parent)
            {
                parent.RemoveChild(boundle.BoundleRoot, ComponentRemoveMode.Keep);
            }

            GetFree(boundle.BoundleSize).Enqueue(boundle);
        }

        public void Reset()
        {
            foreach (var boundle in _free.Values.SelectMany(q => q))
            {
                boundle.Dispose();
            }

            _free.Clear();
        }

        private async Task<IRectLockItLinkBoundle> CreateAsync(Size size, CancellationToken token)
        {
            var boundle = await _uiControlFactory.CreateAndInitializeAsync<RectLockItLinkBoundleUiControl>(token, size.Width, size.Height);
            // Release relies on this size to find the boundle's queue.
            boundle.BoundleSize = size;
            return boundle;
        }

        private Queue<IRectLockItLinkBoundle> GetFree(Size size)
        {
            // A size's queue is made on its first use.
            if (!_free.TryGetValue(size, out var free))
            {
                free = new Queue<IRectLockItLinkBoundle>();
                _free[size] = free;
            }

            return free;
        }
    }
}
