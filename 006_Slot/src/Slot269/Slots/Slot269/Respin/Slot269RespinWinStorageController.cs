/*
 * Keeps a running respin win total. It hands out actions that set the footer to each successive
 * total when they run.
 */
using System.Collections.Generic;

using TelmeRia.Slot.Slot.Slot253.Footer;

using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot269.Respin
{
    public class Slot269RespinWinStorageController
    {
        private readonly ITotalWinController _footer;
        private readonly Queue<long> _winQueue = new Queue<long>();

        private long _winAmount;

        public Slot269RespinWinStorageController(ITotalWinController footer)
        {
            _footer = footer;
        }

        public void ResetWin(long defaultValue = 0)
        {
            // Clearing the queue means an action created before the reset would later dequeue from
            // an empty queue and throw.
            _winAmount = defaultValue;
            _winQueue.Clear();
        }

        public AbstractIntervalAction GetUpdateAction(long newAmount)
        {
            _winAmount += newAmount;
            _winQueue.Enqueue(_winAmount);

            // The total is taken from the queue when the action runs, not when it was created.
            // Example: ResetWin(100), then updates of 20 and 30, show 120 and then 150 if run in
            // order.
            return new FuncIntervalAction(() => { _footer.SetTotalWin(_winQueue.Dequeue()); }, true);
        }
    }
}
