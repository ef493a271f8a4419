/*
 * Immutable snapshot of one jackpot pool, holding its name, its status and its prize amount as a
 * double.
 */
using Slots.Common.RewardsCommon;

namespace ZALVETIA.Common.UI.Model.Jackpot
{
	public class JackpotPoolInfo
	{
		public JackpotPoolInfo(JackpotPoolName name, PoolStatus status, double prize)
		{
			Name = name;
			Status = status;
			Prize = prize;
		}

		public JackpotPoolName Name { get; }

		public PoolStatus Status { get; }

		public double Prize { get; }
	}
}
