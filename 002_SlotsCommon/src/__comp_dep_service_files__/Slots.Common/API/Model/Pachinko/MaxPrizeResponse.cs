/*
 * Max prize result holding a coin total as a long.
 */
namespace Slots.Common.API.Model.Pachinko
{
	public class MaxPrizeResponse
	{
		public long TotalCoins { get; set; }
	}
}
