/*
 * Owns the sticky icons on the grid, keyed by position. UpdateIconsAsync adds controllers for
 * positions not yet held, and SetIconsAsync disposes all and rebuilds from a full list. The
 * fake-reels and prize-reveal steps hand a snapshot list of the current controllers to the frames
 * controller. ReplaceIconAndRemoveFrame sets each icon to the scatter id from the win data and
 * then disposes all, so the animation steps only see icons when run before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Slot.Slot.Slot348.Progress;
using Monosyne;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot348.StickyIcons
{
    public class Slot348StickyIconsController
    {
        public IDictionary<Point, Slot348StickyIconController> StickyIcons => _stickyIcons;
        private readonly IDictionary<Point, Slot348StickyIconController> _stickyIcons = 
            new Dictionary<Point, Slot348StickyIconController>();
        
        private readonly Slot348StickyIconControllerFactory _factory;
        private readonly Slot348FramesController _framesController;
        private readonly IProgressionWinDataProvider _winDataProvider;
        private readonly ReelEngineOverlappingIconsController _overlappingIconsController;
        
        public Slot348StickyIconsController(Slot348StickyIconControllerFactory factory,
            IProgressionWinDataProvider winDataProvider, ReelEngineOverlappingIconsController overlappingIconsController, Slot348FramesController framesController)
        {
            _factory = factory;
            _winDataProvider = winDataProvider;
            _overlappingIconsController = overlappingIconsController;
            _framesController = framesController;
        }

        public async Task UpdateIconsAsync(IList<IconIndex> stickyIndexes, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            // The filter is lazy, but it runs while CreateAsync starts its tasks, before any Add,
            // so it checks the dictionary as it was on entry. A position repeated within
            // stickyIndexes is created twice, and the second Add throws.
            var addedController = await CreateAsync(stickyIndexes
                .Where(i=>!_stickyIcons.ContainsKey(i.AsPoint())), token);
            var tasks = new List<Task>();
            foreach (var controller in addedController)
            {
                _stickyIcons.Add(controller.Position, controller);
                controller.TransitToIdle();
            }

            await Task.WhenAll(tasks);
        }

        public async Task SetIconsAsync(IList<IconIndex> stickyIcons, CancellationToken token)
        {
            // Existing icons are disposed before the token check, so a cancelled call still leaves
            // the grid empty.
            RemoveIcons();
            token.ThrowIfCancellationRequested();
            var addedController = await CreateAsync(stickyIcons, token);
            foreach (var controller in addedController)
            {
                _stickyIcons.Add(controller.Position, controller);
                controller.ToIdle();
            }
        }

        /// <summary>
        /// All factory calls start at once, and the array keeps input order. If any call fails, the
        /// await throws before anything is added.
        /// </summary>
        private Task<Slot348StickyIconController[]> CreateAsync(IEnumerable<IconIndex> indexes, CancellationToken token)
        {
            return Task.WhenAll(
                indexes.Select(i => _factory.CreateAsync(i.AsPoint(), token)));
        }


        public void RemoveIcons()
        {
            foreach (var icon in _stickyIcons.Values) icon.Dispose();
            _stickyIcons.Clear();
        }

        public Task RunFakeReelsAnimationAsync(CancellationToken token)
        {
            // ToList gives the frames controller its own list, unaffected by later changes to the
            // dictionary.
            return _framesController.RunFakeReelsAnimationAsync(_stickyIcons.Values.ToList(), token);
        }

        public Task RevealPrizeAsync(CancellationToken token)
        {
            return _framesController.RevealPrizeAsync(_stickyIcons.Values.ToList(), token);
        }
        
        public void ReplaceIconAndRemoveFrame()
        {
            // A NullReferenceException stops replacement for the remaining icons, but finally
            // still disposes and clears every icon.
            try
            {
                _stickyIcons.Values.ForEach(icon =>
                {
                    icon.ReplaceIcons(_winDataProvider.GetScatterIconId(icon.Position));
                });
            }
            catch (NullReferenceException)
            {
                // ignored
            }
            finally
            {
                RemoveIcons();
            }
        }

    }
}
