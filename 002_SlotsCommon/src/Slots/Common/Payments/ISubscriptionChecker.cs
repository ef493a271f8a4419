/*
 * Declares an enabled flag and an async check that yields a bool for subscription cancellation.
 */
using System.Threading.Tasks;

namespace Slots.Common.Payments
{
	public interface ISubscriptionChecker
	{
		bool IsEnabled { get; }
		Task<bool> HasSubscriptionForCancellationAsync();
	}
}
