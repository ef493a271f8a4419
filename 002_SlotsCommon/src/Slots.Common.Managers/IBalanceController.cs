/*
 * Declares two balance operations: an awaitable sync of the user's balance and a synchronous
 * addition of a long coin amount.
 */
using System.Threading.Tasks;

namespace Slots.Common.Managers
{
	public interface IBalanceController
	{
		Task SynchronizeUserBalanceAsync();

		void AddCoinsToUserBalance(long coinsAmount);
	}
}
