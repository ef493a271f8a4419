/*
 * Shows a jackpot amount in a row of counter cells and animates changes after the first value. The
 * first SetAmount only initializes the cells with the amount. Every later call builds a shift
 * action from the current cells to the new amount and starts it on the frame pulse.
 */
using System.Threading;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.ShiftedCounter;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Item.Control
{
    public class CountingFieldJackpotControl : IJackpotControl
    {
        private readonly IFramePulse _framePulse;
        private readonly LineCells _lineCells;
        private AbstractIntervalAction _action;
        private bool _isInitialized;
        public NamedJackpot Type { get; }

        public CountingFieldJackpotControl(IFramePulse framePulse, LineCells lineCells, NamedJackpot type)
        {
            Type = type;
            _framePulse = framePulse;
            _lineCells = lineCells;
            _isInitialized = false;
        }

        public void SetAmount(long amount)
        {
            // Ends any shift still in progress, so a new amount does not start while the previous
            // shift is running.
            _action?.End();

            if (!_isInitialized)
            {
                _isInitialized = true;
                _lineCells.Initialize(amount);
            }
            else
            {
                _action = _lineCells.GetShiftAction(amount);
                _framePulse.StartActionSafeAsync(_action, CancellationToken.None);
            }
        }
    }
}
