/*
 * Prepares the idle state. It switches the footer to idle-spin unless the first-time-opened
 * condition is satisfied, makes the select-game button visible in every case and completes
 * synchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot280.SelectGame;

namespace TelmeRia.Slot.Slot.Slot280.StateMachine.Workers.Regular
{
    internal class Slot280IdleStateWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;
        private readonly Slot280SelectGameController _selectGameController;
        private readonly ICondition _firstTimeSlotOpening;

        public Slot280IdleStateWorker(ISpinStopFooter footer, Slot280SelectGameController selectGameController,
            IConditionProvider conditionProvider)
        {
            _footer = footer;
            _selectGameController = selectGameController;
            // The condition is fetched once here and re-evaluated on each DoWorkAsync call.
            _firstTimeSlotOpening = conditionProvider.GetCondition<ICondition>(nameof(ConditionExtensions.IsFirstTimeOpened));
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            if (!_firstTimeSlotOpening.IsSatisfied())
            {
                _footer.ToIdleSpin();
            }

            _selectGameController.SetSelectGameButtonVisible(true);

            return Task.CompletedTask;
        }
    }
}
