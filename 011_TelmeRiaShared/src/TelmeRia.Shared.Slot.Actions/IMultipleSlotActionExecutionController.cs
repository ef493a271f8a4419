/*
 * Runs slot actions all together, by string id, or by id under an ICondition, each asynchronously
 * and cancellably.
 */
using TelmeRia.Core.Conditions;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.Actions
{
    public interface IMultipleSlotActionExecutionController
    {
        Task ExecuteAllAsync(CancellationToken token);

        Task ExecuteAsync(string id, CancellationToken token);

        Task ExecuteByConditionAsync(string id, ICondition condition, CancellationToken token);
    }
}
