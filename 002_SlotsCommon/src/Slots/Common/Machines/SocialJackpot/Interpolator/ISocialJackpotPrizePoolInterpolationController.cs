using System;
using System.Collections.Generic;
using Slots.Common.API.Model.SocialJackpot.Model;
using Slots.Common.Machines.SocialJackpot.PoolInfo;

namespace Slots.Common.Machines.SocialJackpot.Interpolator
{
	public interface ISocialJackpotPrizePoolInterpolationController
	{
		event Action<ISocialJackpotPrizePoolInfo> PoolUpdate;
		
		bool IsBetRangesValid { get; }

		IReadOnlyList<ISocialJackpotPrizePoolInfo> PoolCache { get; }


		void Start();
		void UpdatePools(IReadOnlyList<SocialJackpotPrizePoolModel> pools);
		void UpdatePoolsAfterWin(IReadOnlyList<SocialJackpotPrizePoolModel> pools);
		/// <summary>
		/// Retrieves actual Pool and BetRange cached locally
		/// machineId is used to validate propper cache
		/// </summary>
		void UpdateBetRanges(IReadOnlyList<SocialJackpotPrizePoolModel> pools, int machineId);
	}
}
