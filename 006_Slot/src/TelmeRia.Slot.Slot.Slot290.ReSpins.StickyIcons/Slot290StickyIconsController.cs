/*
 * Finds reel cells in the configured sticky area that hold a sticky symbol in the current response
 * and are not yet covered by an existing sticky icon. GetNewPoints scans reels, then rows, inside
 * the inclusive ReelsArea and LinesArea ranges, skipping cells beyond the actual view reels. The
 * controller hands every hit to the icon processor and waits for all of them to finish.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot290.Config.Sticky;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons
{
    public class Slot290StickyIconsController
    {
        private readonly ISlot290StickyIconProcessor _stickyIconProcessor;
        private readonly Slot290StickyIconConfig _stickyIconConfig;
        private readonly Slot290StickyIconsHolder _iconHolder;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot290StickyIconsController(ISlot290StickyIconProcessor stickyIconProcessor,
            Slot290StickyIconConfig stickyIconConfig, 
            Slot290StickyIconsHolder iconHolder, 
            IResponseProvider<SpinResponse> responseProvider)
        {
            _stickyIconProcessor = stickyIconProcessor;
            _stickyIconConfig = stickyIconConfig;
            _iconHolder = iconHolder;
            _responseProvider = responseProvider;
        }

        public async Task StickIconsAsync(CancellationToken token)
        {
            // ViewReels is indexed first by reel, then by row.
            var viewReels = _responseProvider.Current.ViewReels;
            // GetNewPoints is a lazy iterator, so every enumeration repeats the scan against the
            // holder's state at that moment.
            var newPoints = GetNewPoints(viewReels);
            if (newPoints.IsNullOrEmpty())
            {
                return;
            }

            await PlaceIconsAsync(newPoints, token);
        }

        private Task PlaceIconsAsync(IEnumerable<Point> points, CancellationToken token)
        {
            // Starts one processing task per point at once and completes when all of them have.
            return Task.WhenAll(points.Select(p => _stickyIconProcessor.ProcessIconAsync(p, token))).WithCancellation(token);
        }

        private IEnumerable<Point> GetNewPoints(List<List<int>> viewReels)
        {
            // Both bounds are inclusive: with ReelsArea 1..3 and LinesArea 0..2, up to nine cells
            // are checked.
            for (var reel = _stickyIconConfig.ReelsArea.Min; reel <= _stickyIconConfig.ReelsArea.Max; reel++)
            {
                for (var line = _stickyIconConfig.LinesArea.Min; line <= _stickyIconConfig.LinesArea.Max; line++)
                {
                    // A cell covered by a larger icon anchored elsewhere also counts as existing,
                    // so it gets no second icon. The conditions short-circuit, so the bounds check
                    // runs before the indexing that needs it.
                    if (!_iconHolder.IsExist(new Point(reel, line))
                        && ViewReelsContainsPosition(viewReels, reel, line)
                        && IsStickable(viewReels[reel][line]))
                    {
                        yield return new Point(reel, line);
                    }
                }
            }
        }
        
        /// <summary>
        /// Guards against configured areas larger than the response grid, including reels with
        /// fewer rows than others.
        /// </summary>
        private bool ViewReelsContainsPosition(List<List<int>> viewReels, int reel, int line)
        {
            return viewReels.Count > reel && viewReels[reel].Count > line;
        }
        
        private bool IsStickable(int iconId)
        {
            return _stickyIconConfig.Icons.ContainsKey(iconId);
        }
    }
}
