/*
 * Puts the footer into its busy-stop state when the IS_WHEEL_GAME condition holds and does nothing
 * otherwise. The condition is fetched once in the constructor but evaluated on each run, so it
 * reflects the state when the worker executes.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot370.Workers
{
    public class Slot370ImmediatelyStopWorker: IWorker
    {
        private readonly ISpinStopFooter _footer;
        private readonly ICondition _wheelGameCondition;

        public Slot370ImmediatelyStopWorker(ISpinStopFooter footer, IConditionProvider conditionProvider)
        {
            _footer = footer;
            _wheelGameCondition = conditionProvider.GetCondition<ICondition>("IS_WHEEL_GAME");
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            if (_wheelGameCondition.IsSatisfied())
            {
                _footer.ToBusyStop();
            }
            return Task.CompletedTask;
        }
    }
}
