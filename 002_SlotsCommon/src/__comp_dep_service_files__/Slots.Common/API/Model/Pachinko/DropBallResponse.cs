/*
 * Coins from dropping a ball: jackpot coins, total coins, and the tube hit with its coins.
 */
namespace Slots.Common.API.Model.Pachinko
{
	public class DropBallResponse
	{
		public long JackpotCoins { get; set; }
		public long TotalCoins { get; set; }
		public int TubeId { get; set; }
		public long TubeCoins { get; set; }
	}
}
