/*
 * Reveals a win-lines multiplier on a sticky icon and pushes that value into the multiplier
 * counter. ProcessIconAsync matches the scatter data to a sticky icon by position, builds one
 * chained action for it and runs it through the frame pulse under the caller's token. When no icon
 * matches, it returns a completed task and plays nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Helpers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.CustomCounters;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Processors
{
    public class Slot376GreenFreeSpinIconProcessor : ISlot376FreeSpinIconProcessor
    {
        private readonly IFramePulse _framePulse;
        private readonly Slot376WinLinesMultiplierCounterController _winLinesMultiplierCounterController;

        public string Color { get; }

        public Slot376GreenFreeSpinIconProcessor(string color, IFramePulse framePulse,
            Slot376WinLinesMultiplierCounterController winLinesMultiplierCounterController)
        {
            Color = color;
            _framePulse = framePulse;
            _winLinesMultiplierCounterController = winLinesMultiplierCounterController;
        }

        public Task ProcessIconAsync(Slot376ScatterDataModel scatData, List<Slot376ScatterUiControl> stickyIcons,
            CancellationToken token)
        {
            var stickyIconToReveal = stickyIcons.FirstOrDefault(x => x.CurrentPosition.Equals(scatData.CurrentPosition));
            if (stickyIconToReveal == null)
            {
                return Task.CompletedTask;
            }

            // Order matters here. The icon's reveal finishes before the counter changes.
            // UpdateCounter, given the value GetMultiplier derives from the scatter's multiplier,
            // and Update then run side by side. The trailing DelayAction of 500 holds the sequence
            // before it ends.
            var seriesAction = new SeriesAction(
                stickyIconToReveal.SetRevealWinLinesMultiplierAction(scatData.Color, scatData.WinLinesMultiplier),
                new ParallelInterval(
                    new FuncIntervalAction(() =>
                        {
                            _winLinesMultiplierCounterController.UpdateCounter(
                                _winLinesMultiplierCounterController.GetMultiplier(scatData.WinLinesMultiplier));
                        }, true),
                    new FuncIntervalAction(() => { _winLinesMultiplierCounterController.Update(); }, true)
                ),
                new DelayAction(500));

            return _framePulse.StartActionSafeAsync(seriesAction, token)
                .WithCancellation(token);
        }
    }
}
