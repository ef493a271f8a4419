using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Payments.Abstract;

namespace Slots.Common.Payments
{
    /// <summary>
    /// Waits while the web store takes the payment of the given transaction: the payment service cancels the token
    /// when the store answers. With no waiting popup for the user to close, the wait only ends that way (false:
    /// not closed by the user), so the store's answer always decides the purchase.
    /// </summary>
    public class BillingPaymentAwaiter : IBillingPaymentAwaiter
    {
        public async Task<bool> ShowWaitingPopupAsync(string correlationId, CancellationToken token)
        {
            var closed = new TaskCompletionSource<bool>();
            using (token.Register(() => closed.TrySetResult(false)))
            {
                return await closed.Task;
            }
        }
    }
}
