using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot366.ActionProviders
{
    /// <summary>
    /// The social jackpot panel anticipates when one cell alone is left to spin in a re-spin grid: it is the one that can fill it.
    /// </summary>
    public partial class Slot366ReSpinSlotStartActionProvider
    {
        private AbstractIntervalAction GetJackpotPanelAnticipationSingleGrid(int[] engineIndexes)
        {
            return new FuncIntervalAction(() =>
            {
                if (SpinningCells(engineIndexes) == 1)
                {
                    _socialJackpotController.Enable();
                }
            });
        }

        /// <summary>Of two grids (the left and the right engines of the mode), either may be the one left with one cell.</summary>
        private AbstractIntervalAction GetJackpotPanelAnticipationDoubleGrid(int[] engineIndexes)
        {
            return new FuncIntervalAction(() =>
            {
                var left = engineIndexes.Where(_switcherConfig.RedReSpinLeftEngineIndexes.Contains);
                var right = engineIndexes.Where(_switcherConfig.RedReSpinRightEngineIndexes.Contains);
                if (SpinningCells(left) == 1 || SpinningCells(right) == 1)
                {
                    _socialJackpotController.Enable();
                }
            });
        }

        private int SpinningCells(IEnumerable<int> engineIndexes) =>
            engineIndexes.Sum(engineIndex => _runningReelsProvider.GetRunningReels(engineIndex, true).Length);
    }
}
