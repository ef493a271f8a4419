/*
 * Pairs a jackpot pool with a bet amount. The availability flag and the unlock level are set
 * later.
 */
namespace ZALVETIA.Common.UI.Model.Jackpot
{
	public class EligibleBet
	{
		public JackpotPoolName PoolName { get; }
		public double Bet { get; }
		public bool IsAvailable { get; set; }
		public int AvailableFromLevel { get; set; }

		public EligibleBet(JackpotPoolName poolName, double bet)
		{
			PoolName = poolName;
			Bet = bet;
		}
	}
}
