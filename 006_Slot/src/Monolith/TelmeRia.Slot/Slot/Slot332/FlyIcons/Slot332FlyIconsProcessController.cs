/*
 * Animates sticky wild icons flying to their colour meters and raises each meter as an icon lands.
 * FlyProcessAsync stores the wild counters, takes the sticky icons, orders them reel by reel and
 * starts one staggered flight per icon, then waits for all of them. Each flight moves the icon to
 * the target node for its id and then updates that id's meter from the stored counter.
 * Cancellation ends the process quietly, and the sticky icons are removed whether it finishes, is
 * cancelled or throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot332.StickyIcons;
using TelmeRia.Slot.Slot.Slot332.Wild;
using TelmeRia.Slot.Slot.Slot332.Wild.View;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot332.FlyIcons
{
    public class Slot332FlyIconsProcessController
    {
        private readonly IFramePulse _framePulse;
        private readonly Slot332WildCounterController _wildCounterController;
        private readonly Slot332WildMetersController _wildMetersController;
        private readonly Slot332StickyIconsProcessController _stickyIconsProcessController;

        private readonly Slot332FlyIconsTargetsProvider _targetsProvider;

        public Slot332FlyIconsProcessController(IFramePulse framePulse,
            Slot332WildCounterController wildCounterController,
            Slot332WildMetersController wildMetersController,
            Slot332StickyIconsProcessController stickyIconsProcessController,
            Slot332FlyIconsTargetsProvider targetsProvider)
        {
            _framePulse = framePulse;
            _wildCounterController = wildCounterController;
            _wildMetersController = wildMetersController;
            _stickyIconsProcessController = stickyIconsProcessController;
            _targetsProvider = targetsProvider;
        }

        public async Task FlyProcessAsync(CancellationToken token)
        {
            try
            {
                // Counters are stored before any flight starts, since each landing reads the
                // stored value to compute the meter's new value.
                _wildCounterController.StoreWildCounter();
                var icons = GetSortedIcons(_stickyIconsProcessController.GetIcons());
                var tasks = new List<Task>();
                for (int i = 0; i < icons.Count; i++)
                {
                    // Start delays grow by 100 per icon in sort order, so the third icon waits 200
                    // before moving; all flights run concurrently.
                    tasks.Add(FlyAsync(icons[i], i * 100, token));
                }
                await Task.WhenAll(tasks);
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
            finally
            {
                // Runs after every flight completes, or on cancellation or error, so sticky icons
                // are removed in every case.
                _stickyIconsProcessController.RemoveStickyIcons();
            }
        }

        /// <summary>
        /// The duration parameter is the wait before the move starts, not the flight time, which is
        /// fixed at 750.
        /// </summary>
        private async Task FlyAsync(Slot332StickyIcon icon, float duration, CancellationToken token)
        {
            var sequenceAction = new SequenceInterval(
                new EmptyIntervalAction(duration),
                new Monosyne.Ext.Actions.Move.MoveToObject(icon, _targetsProvider.GetTargetByIconId(icon.Id))
                    .WithInterpolateFunction(Vector2D.LinearInterpolationDelegate).WithDuration(750));
            // The move action and the icon's own fly animation run together, and the step
            // continues only once both finish.
            await Task.WhenAll(
                _framePulse.StartActionAsync(sequenceAction, token),
                icon.FlyAsync(token));
            
            icon.Hide();
            var wildCounter = _wildCounterController.GetPreviousWildCounter(icon.Id);
            // Increments the stored counter read for this icon's id and writes the result to the
            // meter (a stored 3 becomes 4), then plays the meter's rise animation.
            _wildMetersController.SetWildCounter(icon.Id, ++wildCounter.CounterValue);
            await _wildMetersController.UpAsync(icon.Id, token);
            icon.Hide();
        }

        private IList<Slot332StickyIcon> GetSortedIcons(IList<Slot332StickyIcon> icons)
        {
            var newCollection = new List<Slot332StickyIcon>();
            // Groups icons by reel column X in ascending order, then orders each reel by Y
            // descending; icons at (0,1), (2,0) and (0,2) come out as (0,2), (0,1), (2,0).
            var coll = icons.GroupBy(i => i.CurrentPosition.X)
                .OrderBy(i => i.Key);

            foreach (var iconsOnReel in coll)
            {
                newCollection.AddRange(iconsOnReel.OrderByDescending(i => i.CurrentPosition.Y));
            }
            
            return newCollection;
        }
    }
}
