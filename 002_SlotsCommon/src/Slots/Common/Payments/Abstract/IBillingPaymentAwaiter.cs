/*
 * Declares a cancellable, awaitable popup keyed by a correlation id that yields a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Payments.Abstract
{
	public interface IBillingPaymentAwaiter
	{
		Task<bool> ShowWaitingPopupAsync(string correlationId, CancellationToken token);
	}
}
