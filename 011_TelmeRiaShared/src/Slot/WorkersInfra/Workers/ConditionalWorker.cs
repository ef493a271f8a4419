/*
 * Chooses between two workers on each run, using a condition that is looked up once by key in the
 * constructor.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;

namespace TelmeRia.Shared.Slot.WorkersInfra.Workers
{
    public class ConditionalWorker : IWorker
    {
        private readonly IWorker _ifTrueWorker;
        private readonly IWorker _ifFalseWorker;
        private readonly ICondition _condition;

        public ConditionalWorker(IWorker ifTrueWorker, IWorker ifFalseWorker, IConditionProvider conditionProvider,
            string conditionKey)
        {
            this._ifTrueWorker = ifTrueWorker;
            this._ifFalseWorker = ifFalseWorker;
            this._condition = conditionProvider.GetCondition<ICondition>(conditionKey);
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The condition is evaluated on every call, not cached. If it is satisfied, the true
            // worker runs, otherwise the false one, and the chosen worker's task is returned
            // directly.
            if (!_condition.IsSatisfied())
                return _ifFalseWorker.DoWorkAsync(token);

            return _ifTrueWorker.DoWorkAsync(token);
        }
    }
}
