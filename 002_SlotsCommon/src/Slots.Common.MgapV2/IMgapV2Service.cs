/*
 * Declares mini-game calls that fetch a multiplier list, play a game by id and cancel a purchase,
 * with all ids typed as double.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.MgapV2;

namespace Slots.Common.MgapV2
{
	public interface IMgapV2Service
	{
		Task<IList<double>> GetMultipliersAsync();

		Task<MgapPlayResponse> PlayAsync(double miniGameId);

		Task CancelPurchase(double sourceTransactionTicket);
	}
}
