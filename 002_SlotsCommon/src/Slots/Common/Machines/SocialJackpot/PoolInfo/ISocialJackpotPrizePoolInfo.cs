using Slots.Common.API.Model.SocialJackpot.Model;
using Slots.Common.Machines.SocialJackpot.Interpolator;

namespace Slots.Common.Machines.SocialJackpot.PoolInfo
{
	public interface ISocialJackpotPrizePoolInfo
	{
#region Fields

		/// <summary>
		/// Identity Key for corresponding machine, 
		/// So pool contains "IndexInPool" only
		/// </summary>
		int MachineId { get; }

		/// <summary>
		/// This field, i.e. index, is identity Key
		/// but centrific item identity Key is built upon machineId
		/// </summary>
		int PoolIndex { get; } //i.e. grand, major, minor, mini

		bool IsHighestPool { get; }
		bool IsPoolStopped { get; }

		double Amount { get; }

		SocialJackpotBetRangeModel BetRange { get; }

		/// <summary>
		/// NOTE: It important that for centric implementation, each corresponding pool should have its own client interpolator
		/// </summary>
		SocialJackpotPrizePoolInterpolator Interpolator { get; }

#endregion
	}
}
