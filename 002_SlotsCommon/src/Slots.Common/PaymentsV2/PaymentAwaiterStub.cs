/*
 * Returns an already completed task without awaiting the given task or showing any popup.
 */
using System.Threading.Tasks;

namespace Slots.Common.PaymentsV2
{
    public class PaymentAwaiterStub : IPaymentAwaiter
    {
        public Task ExecuteWithDelayPopup(Task task) => Task.FromResult(true);
    }
}
