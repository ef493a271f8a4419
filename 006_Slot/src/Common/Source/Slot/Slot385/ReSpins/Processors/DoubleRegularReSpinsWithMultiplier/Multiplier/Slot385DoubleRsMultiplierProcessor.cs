/*
 * For each multiplier group that the data provider returns for a tag, converts the group's indices
 * to points. It then sets the sticky icons' multiplier label and applies the multiplier at the
 * same time, and waits before moving on to the next group, so groups are handled one after
 * another.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Sticky;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleRegularReSpinsWithMultiplier.Multiplier
{
    /// <summary>
    /// Slot385 re-spin multiplier processor.
    /// </summary>
    internal class Slot385DoubleRsMultiplierProcessor
    {
        private readonly Slot356StickyIconsController _stickyIconsController;
        private readonly Slot385DoubleRsMultiplierDataProvider _rsMultiplierDataProvider;

        public Slot385DoubleRsMultiplierProcessor(
            Slot356StickyIconsController stickyIconsController,
            Slot385DoubleRsMultiplierDataProvider rsMultiplierDataProvider)
        {
            _stickyIconsController = stickyIconsController;
            _rsMultiplierDataProvider = rsMultiplierDataProvider;
        }

        /// <summary>
        /// Only the applied value is scaled by multiplierFromBonusReel. For example, a group
        /// multiplier of 3 with a bonus-reel value of 2 shows "x3" but applies 6.
        /// </summary>
        public async Task ProcessAsync(string tag, CancellationToken token, int multiplierFromBonusReel = 1)
        {
            var multipliersDataEnumerable = _rsMultiplierDataProvider.GetData(tag);
            foreach (var kp in multipliersDataEnumerable)
            {
                var multiplier = kp.Value.Key;
                List<Point> points = kp.Value.Value.Select(index => index.AsPoint()).ToList();
                
                var setMultiplierStateTask = _stickyIconsController.SetMultiplierStateAsync($"x{multiplier}", points, token);
                var applyMultiplierTask = _stickyIconsController.ApplyMultiplierAsync(multiplier * multiplierFromBonusReel, points, token);     

                await Task.WhenAll(setMultiplierStateTask, applyMultiplierTask);
                
                // The wait also runs after the last group. If the tag yields no groups, the method
                // returns without waiting.
                await GameTimer.Wait(300, null, token);
            }
        }
    }
}
