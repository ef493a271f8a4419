/*
 * Runs one wrapped worker only when a condition, fetched once by key at construction, is satisfied
 * at call time.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;

namespace TelmeRia.Shared.Slot.WorkersInfra.Workers
{
    public class SingleConditionalWorker : IWorker
    {
        private readonly IWorker _worker;
        private readonly ICondition _condition;

        public SingleConditionalWorker(IWorker worker, IConditionProvider conditionProvider,
            string conditionKey)
        {
            this._worker = worker;
            this._condition = conditionProvider.GetCondition<ICondition>(conditionKey);
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Returns a task that is already completed, so callers awaiting it continue
            // immediately, even if the token is cancelled.
            if (!_condition.IsSatisfied())
                return Task.CompletedTask;

            return _worker.DoWorkAsync(token);
        }
    }
}
