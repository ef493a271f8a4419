/*
 * Executes a passed-in task with a delay popup and returns a task for the whole operation.
 */
using System.Threading.Tasks;

namespace Slots.Common.PaymentsV2
{
    public interface IPaymentAwaiter
    {
        Task ExecuteWithDelayPopup(Task task);
    }
}
